/*
 * Drives the AP credit note editing form: StartForm loads an entity into the controls and sets
 * visibility and edit rights for the chosen action, and the remaining handlers serve printing,
 * saving, navigation, copy and paste, temporary saves and read-only setup. Most handlers share the
 * form's fields myCN, myDBSetting and myFormAction, so StartForm must run before any of them.
 * Before reading myCN.Data, copy and save commands first call EndCurrentEdit and
 * GridViewUtils.UpdateData so that pending control and grid edits reach the entity. Temporary
 * copies are written by a timer auto-save or by the K.I.V. command, and the mySaveKIV flag tells
 * DeleteTempDocument to leave a K.I.V. copy in place.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;

using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.ARAP.Creditor;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.Data;
using CYDETOR.XtraUtils;

using DevExpress.Utils;
using DevExpress.XtraEditors;

using System.Reflection;
using System.IO;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Utils;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.ARAP.APCN
{
    public partial class FormAPCNEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Resets and fills the form for one entity and action, and it is re-entered when the
        /// navigator loads another document. myFormLoading stays true while controls are rebound
        /// and defaults are set, and is cleared just before the OnFormInitialize script hook runs.
        /// Existing bindings are cleared before BindDataControls, so controls don't stay tied to
        /// the previous entity. If any step throws, the error is shown, DialogResult becomes Abort
        /// and the form closes.
        /// </summary>
        [StartThreadForm]
        public void StartForm(APCNFormAction action, APCNEntity cn, DBSetting dbSetting, FormAPCNEditOption editOption)
        {
            DialogResult = DialogResult.None;
            myFormAction = action;
            myCN = cn;
            myDBSetting = dbSetting;
            myEditOption = editOption;

            try
            {
                myFormLoading = true;

                this.lookUpEditDocNoFormat.EditValue = null;
                this.gridControl2.DataSource = null;
                myDataModified = false;
                ClearDataBinding(this.Controls);
                this.lookUpEditCreditorCode.EditValue = DBNull.Value;
                BindDataControls();

                // The "proceed with a new note after save" checkbox is offered only for new
                // documents, and only when the edit option asks for it.
                bool isAllowAutoNew = myFormAction == APCNFormAction.New && myEditOption.ShowProceedNewCN;
                checkEditAfterSave.Visible = isAllowAutoNew;

                // View maps to FormMode.View, KnockOff to FormMode.KnockOff, and both New and Edit
                // map to FormMode.Edit.
                SwitchFormMode((myFormAction == APCNFormAction.View ? FormMode.View :
                                (myFormAction == APCNFormAction.KnockOff ? FormMode.KnockOff : FormMode.Edit)));
                // Right-based restrictions apply only to existing documents; a new document keeps
                // every control editable.
                if (myFormAction == APCNFormAction.Edit || myFormAction == APCNFormAction.KnockOff)
                {
                    SetupControls();
                }
                // The source button appears only for saved documents that record a source type;
                // its click opens that document by SourceType and SourceKey.
                this.viewSourceButton.Visible = (myFormAction != APCNFormAction.New) && (myCN.SourceType.Length > 0);
                // Only a user with the AP_CN_EDIT_DOCNO right can pick a document number format,
                // and only while creating a note.
                lookUpEditDocNoFormat.Visible = myFormAction == APCNFormAction.New && myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_EDIT_DOCNO", false);

                SetWindowCaption();
                CancelButton = (myFormAction == APCNFormAction.View ? sbtnClose : sbtnCancel);
                this.sbtnCancelDoc.Text = (myCN.Cancelled ? Localizer.GetString(ARAPStringId.Code_UncancelDocument) : Localizer.GetString(ARAPStringId.Code_CancelDocument));

                if (myFormAction == APCNFormAction.New)
                {
                    // Saved layout settings are loaded only for new documents.
                    FormSettings.Load("FormAPCNEdit.setting", this, false);
                }

                // A past note takes precedence over a YTD note when both flags are set, because
                // the else-if never checks YTD once IsPastCN is true.
                if (myCN.IsPastCN)
                {
                    this.labelPastCN.Text = Localizer.GetString(ARAPStringId.Code_PastCN);
                    this.labelPastCN.Visible = true;
                }
                else if (myCN.IsYTDCN)
                {
                    this.labelPastCN.Text = Localizer.GetString(ARAPStringId.Code_YTDCN);
                    this.labelPastCN.Visible = true;
                }
                else
                {
                    labelPastCN.Visible = false;
                }

                // VisibleChanged fires only when Visible actually changes, so the handler is
                // called directly to keep the grid columns in step with the label on every load.
                labelPastCN_VisibleChanged(null, null);

                labelCancelled.Visible = myCN.Cancelled;
                lblDocDate2Display.Visible = myCN.DocDate2.HasValue;
                if (myCN.DocDate2.HasValue)
                {
                    // The second document date is shown in a fixed day/month/year format with the
                    // invariant culture, whatever the user's regional settings are.
                    lblDocDate2Display.Text = Localizer.GetString(ARAPStringId.Code_DocDate2Display, ((DateTime)myCN.DocDate2).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                }

                string taxTypeDisplayName = myReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());
                lblTaxDateDisplay.Visible = myCN.TaxDate.HasValue;
                if (myCN.TaxDate.HasValue)
                {
                    lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, taxTypeDisplayName, ((DateTime)myCN.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                }

                // Once any amount has been knocked off or refunded, the creditor is locked because
                // those amounts are tied to it; a refund also locks the currency rate below.
                lookUpEditCreditorCode.Enabled = (myCN.KnockOffAmt == 0 && myCN.RefundAmt == 0);

                textEditCurrencyRate.Enabled = (myCN.RefundAmt == 0);
                lookUpEditCurrencyRate.Enabled = (myCN.RefundAmt == 0);

                // The refund amount field and its label show only when a refund greater than zero
                // exists.
                labelOfRefundAmt.Visible = myCN.RefundAmt > 0;
                textRefundAmt.Visible = myCN.RefundAmt > 0;

                bool hasAccessEditTaxType = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.EditTaxType.ToString());
                bool hasAccessChangeInclusiveTax = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.ChangeInclusiveTax.ToString());
                bool hasAccessChangeTaxRateInGrid = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.ChangeTaxRateInGrid.ToString());
                bool hasAccessChangeTaxAdjInGrid = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.ChangeTaxAdjInGrid.ToString());

                // Each grid tax column is editable only if the user holds the matching access
                // right; the tax type column also needs the entity to allow a run-time tax type
                // change.
                gridColumnTaxAdjustment.OptionsColumn.AllowEdit = hasAccessChangeTaxAdjInGrid;
                gridColumnLocalTaxAdjustment.OptionsColumn.AllowEdit = hasAccessChangeTaxAdjInGrid;
                gridColumnTaxRate.OptionsColumn.AllowEdit = hasAccessChangeTaxRateInGrid;
                ckEdtInclusiveTax.Enabled = hasAccessChangeInclusiveTax;
                gridColumnTaxType.OptionsColumn.AllowEdit = (myCN.IsAllowRunTaxType && hasAccessEditTaxType);

                string taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
                // An empty registry value falls back to the local currency code, so the comparison
                // below always has a currency to test.
                if (taxBaseCurrencyCode.Length == 0)
                {
                    taxBaseCurrencyCode = myCN.GeneralSetting.LocalCurrencyCode;
                }

                // The set-tax-date menu item is shown only when the tax base currency code is MYR
                // and hidden for any other code.
                if (taxBaseCurrencyCode == "MYR")
                {
                    iSetTaxDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
                else
                {
                    iSetTaxDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }

                // For a new note that isn't a K.I.V. draft, the journal type last saved is
                // restored, but only if it still appears in the journal type lookup's first
                // column.
                if (myFormAction == APCNFormAction.New && !myCN.IsKIV)
                {
                    string lastJournalTypeID = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.LastSavedID.APCreditNoteJournalTypeID());
                    DataTable dt = (DataTable)this.lookUpEditJournalType.Properties.DataSource;
                    bool found = false;
                    foreach (DataRow row in dt.Rows)
                    {
                        if (row[0].Equals(lastJournalTypeID))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        myCN.JournalType = lastJournalTypeID;
                    }
                    // Accepting the current master changes here keeps the defaulted journal type
                    // from showing up as an undoable user edit.
                    myMasterRecordUndo.KeepCurrentChanges();
                }

                tabControl1.SelectedTabPage = tabPageMain;

                // AutoSaveSeconds is converted to milliseconds; for example, 30 seconds gives an
                // interval of 30000.
                timer1.Interval = TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                timer1.Enabled = true;

                myFormLoading = false;

                if (myCN != null)
                {
                    // Scripts receive the entity, the main panel, both grids, the tab control and
                    // the action, so they can change the layout after loading.
                    FormInitializeEventArgs args = new FormInitializeEventArgs(myCN, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
                    myCN.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object),args.GetType() }, new object[] { this, args });
                }

                sbtnSavePreview.Enabled = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PREVIEW");
                sbtnSavePrint.Enabled = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PRINT");

                this.LogActivity(dbSetting, cn);
            }
            catch (Exception exception)
            {
                AppMessage.ShowErrorMessage(this, exception.Message);
                DialogResult = DialogResult.Abort;
                Close();
            }
        }

        /// <summary>
        /// Marks the form as deactivated unless bGainLoss or bCustomForm is set; the grid
        /// customization window sets bCustomForm, so opening it doesn't count as leaving the form.
        /// </summary>
        private void FormAPCNEdit_Deactivate(object sender, EventArgs e)
        {
            if (!bGainLoss && !bCustomForm)
            {
                myFormDeactivated = true;
            }
        }

        /// <summary>
        /// Prints the saved document under the "PC" document type after checking the print right;
        /// failures are shown as messages rather than thrown. Unlike preview, no script hook runs
        /// before printing.
        /// </summary>
        private void PrintDocument(object sender, PrintEventArgs e)
        {
            try
            {
                if (!myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PRINT", this))
                {
                    return;
                }

                APCreditNoteReportCommand reportCommand = APCreditNoteReportCommand.Create(myDBSetting);
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(APCNString.APCN, myCN.DocNo),
                    "AP_CN_DOC_REPORT_PRINT", "AP_CN_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "PC";
                reportInfo.DocKey = myCN.DocKey;
                ReportTool.PrintReport("AP Credit Note Document", reportCommand.GetReportDataSource(myCN.DocKey),
                    myDBSetting, e.DefaultReport, reportCommand.ReportOption, reportInfo);
            }
            catch (Exception exception)
            {
                AppMessage.ShowErrorMessage(this, exception.Message);
            }
        }

        /// <summary>
        /// Previews the saved document with e-mail and fax details loaded by DocKey. Print and
        /// export checks are attached as events on the report info. The BeforePreviewDocument
        /// script can set AllowPreview to false to stop the preview, and its args are kept in
        /// reportInfo.Tag for later handlers.
        /// </summary>
        private void PreviewDocument(object sender, PrintEventArgs e)
        {
            try
            {
                if (!myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PREVIEW", this))
                {
                    return;
                }

                APCreditNoteReportCommand reportCommand = APCreditNoteReportCommand.Create(myDBSetting);
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(APCNString.APCN, myCN.DocNo),
                    "AP_CN_DOC_REPORT_PRINT", "AP_CN_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "PC";
                reportInfo.DocKey = myCN.DocKey;
                reportInfo.EmailAndFaxInfo = APCreditNoteReportCommand.GetEmailAndFaxInfo(myCN.DocKey, myDBSetting);
                reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
                BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
                myCN.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                reportInfo.Tag = args;
                if (args.AllowPreview)
                {
                    ReportTool.PreviewReport("AP Credit Note Document", reportCommand.GetReportDataSource(myCN.DocKey),
                        myDBSetting, e.DefaultReport, false, reportCommand.ReportOption, reportInfo);
                }
            }
            catch (Exception exception)
            {
                AppMessage.ShowErrorMessage(this, exception.Message);
            }
        }

        /// <summary>
        /// The three save buttons differ only in the SaveOption they pass to SaveRecord.
        /// </summary>
        private void saveButton_Save(object sender, EventArgs e)
        {
            SaveRecord(SaveOption.Save);
        }

        private void saveButton_SavePreview(object sender, EventArgs e)
        {
            SaveRecord(SaveOption.SavePreview);
        }

        private void saveButton_SavePrint(object sender, EventArgs e)
        {
            SaveRecord(SaveOption.SavePrint);
        }

        private void viewSourceButton_Click(object sender, EventArgs e)
        {
            DocumentDispatcher.Open(myDBSetting, myCN.SourceType, (long)myCN.SourceKey);
        }

        private void lookUpEditDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        /// <summary>
        /// The credit account and to-account rate columns are hidden for past and YTD notes; when
        /// they are shown again, the rate column goes back to the stored index
        /// myToAccountRateVisibleIndex.
        /// </summary>
        private void labelPastCN_VisibleChanged(object sender, EventArgs e)
        {
            if (labelPastCN.Visible)
            {
                gridColumnCreditAcc.VisibleIndex = -1;
                gridColumnToAccountRate.VisibleIndex = -1;
            }
            else
            {
                gridColumnCreditAcc.VisibleIndex = 0;
                gridColumnToAccountRate.VisibleIndex = myToAccountRateVisibleIndex;
            }
            // The local net total button is hidden in View mode; in other modes it shows for new
            // notes, for users with AP_CN_EDIT, or for users without AP_CN_KNOCK_OFF.
            simpleButtonChangeLocalNetTotal.Visible = !(myFormAction == APCNFormAction.View)
                && (myFormAction == APCNFormAction.New
                    || myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_EDIT", false)
                    || !myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_KNOCK_OFF", false));
        }

        /// <summary>
        /// Saves the current data as a K.I.V. temporary document and closes with Abort. mySaveKIV
        /// makes the next DeleteTempDocument call keep this copy. A DataAccessException leaves the
        /// form open and shows the message.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            GridViewUtils.UpdateData(gridView2);

            try
            {
                SaveTempDocument("K.I.V.");
                mySaveKIV = true;
                DialogResult = DialogResult.Abort;
                Close();
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Auto-saves only while the form is visible, isn't in View mode and auto-save is enabled;
        /// any failure is written to the error log without interrupting the user.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.Visible && myFormAction != APCNFormAction.View && TempDocumentSetting.Default.EnableAutoSave)
            {
                try
                {
                    SaveTempDocument("Auto-save");
                }
                catch (Exception ex)
                {
                    CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }
        }

        /// <summary>
        /// K.I.V. and paste are disabled in View and KnockOff modes, because they would change
        /// detail data; setting the second date and the tax date is blocked only in View.
        /// </summary>
        private void editMenu_Popup(object sender, EventArgs e)
        {
            barButtonItem1.Enabled = myFormAction != APCNFormAction.View && myFormAction != APCNFormAction.KnockOff;
            barButtonItemPasteWholeDocument.Enabled = myFormAction != APCNFormAction.View && myFormAction != APCNFormAction.KnockOff;
            barButtonItemPasteItemDetail.Enabled = myFormAction != APCNFormAction.View && myFormAction != APCNFormAction.KnockOff;
            iSetDocDate2.Enabled = myFormAction != APCNFormAction.View;
            iSetTaxDate.Enabled = myFormAction != APCNFormAction.View;
        }

        /// <summary>
        /// Stores the whole entity DataSet under its DocKey with document type "PC", the reason
        /// text and the displayed company name.
        /// </summary>
        private void SaveTempDocument(string saveReason)
        {
            TempDocument.Create(myDBSetting).Save(myCN.DocKey, "PC", myCN.DocNo, saveReason, labelCompanyName.Text, myCN.Data);
        }

        /// <summary>
        /// Skips deletion once after a K.I.V. save and clears the flag, so the K.I.V. copy outlives
        /// this close while later calls delete the temporary copy by DocKey.
        /// </summary>
        private void DeleteTempDocument()
        {
            if (mySaveKIV)
            {
                mySaveKIV = false;
                return;
            }
            TempDocument.Create(myDBSetting).Delete(myCN.DocKey);
        }

        /// <summary>
        /// Looks up the target key relative to the current DocNo for Previous and Next, or
        /// absolutely for First and Last. A result of -1 means no document was found, and nothing
        /// happens. Otherwise the form is reloaded in View mode with the fetched entity.
        /// </summary>
        private void navigator1_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            try
            {
                long documentKey = -1;
                switch (e.ButtonType)
                {
                    case NavigatorButtonType.First:
                        documentKey = DocumentHelper.GetFirstDocumentKey(myDBSetting, "APCN");
                        break;
                    case NavigatorButtonType.Previous:
                        documentKey = DocumentHelper.GetPrevDocumentKey(myDBSetting, "APCN", myCN.DocNo);
                        break;
                    case NavigatorButtonType.Next:
                        documentKey = DocumentHelper.GetNextDocumentKey(myDBSetting, "APCN", myCN.DocNo);
                        break;
                    case NavigatorButtonType.Last:
                        documentKey = DocumentHelper.GetLastDocumentKey(myDBSetting, "APCN");
                        break;
                }
                if (documentKey != -1)
                {
                    APCNDataAccess da = APCNDataAccess.Create(myDBSetting);
                    StartForm(APCNFormAction.View, da.GetAPCN(documentKey), myDBSetting);
                }
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// A null result means the find dialog returned no creditor, and the current selection is
        /// kept.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            string creditorCode = FormFindCreditor.ShowFindCreditorDialog(myDBSetting);
            if (creditorCode != null)
            {
                lookUpEditCreditorCode.EditValue = creditorCode;
            }
        }

        /// <summary>
        /// The lookup acts only as a rate picker: a chosen non-null rate is written straight into
        /// the entity, and the change is always cancelled so the lookup's own value stays put. The
        /// value must be a decimal, or the cast throws.
        /// </summary>
        private void lookUpEditCurrencyRate_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (e.NewValue != DBNull.Value)
            {
                myCN.CurrencyRate = (decimal)e.NewValue;
            }
            e.Cancel = true;
        }

        private void btnCopyCompanyName_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Clipboard.SetData(DataFormats.Text, labelCompanyName.Text);
        }

        /// <summary>
        /// Shows the GL transactions for the note, and needs a creditor first. In View mode the
        /// saved postings are read by DocKey; otherwise they are built from the unsaved entity with
        /// GetGLTrans, so the user can check postings before saving.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            GridViewUtils.UpdateData(gridView2);

            if (myCN.CreditorCode.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectCreditor));
                lookUpEditCreditorCode.Focus();
                return;
            }

            string title = Localizer.GetString(ARAPStringId.Code_APCreditNote, myCN.DocNo);
            string docType = "PC";
            CYDETOR.TelroNex.GL.AccountBalanceInquiry.FormTransactionDetails f;
            if (myFormAction == APCNFormAction.View)
            {
                f = new CYDETOR.TelroNex.GL.AccountBalanceInquiry.FormTransactionDetails(myDBSetting, title, docType, myCN.DocKey);
            }
            else
            {
                f = new CYDETOR.TelroNex.GL.AccountBalanceInquiry.FormTransactionDetails(myDBSetting, title, APCNDataAccess.Create(myDBSetting).GetGLTrans(myCN));
            }
            using (f)
            {
                f.ShowDialog(this);
            }
        }

        /// <summary>
        /// Puts the whole entity DataSet on the clipboard after committing the pending header and
        /// detail edits.
        /// </summary>
        private void barButtonItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);

            ClipboardHelper.SetDataObject(myCN.Data);
        }

        /// <summary>
        /// Copies only the selected detail rows by cloning the whole DataSet and deleting every
        /// other live row in the clone, matched by DtlKey. For example, with detail rows A, B and C
        /// and only B selected, A and C are deleted from the copy. Rows already marked Deleted are
        /// skipped because their fields can't be read.
        /// </summary>
        private void barButtonItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);

            int[] rows = gridView1.GetSelectedRows();
            ArrayList copyRowList = new ArrayList();
            for (int i = 0; i < rows.Length; i++)
            {
                DataRow row = gridView1.GetDataRow(rows[i]);
                copyRowList.Add(row);
            }

            ArrayList deleteRowList = new ArrayList();
            foreach (DataRow row in myCN.APCNDTLTable.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                if (!copyRowList.Contains(row))
                {
                    deleteRowList.Add(row);
                }
            }

            // The entity's own data is never touched; only this copy loses the unselected rows.
            DataSet copyData = myCN.Data.Copy();
            foreach (DataRow row in deleteRowList)
            {
                // Select is expected to find exactly one row for each DtlKey taken from the
                // original table.
                copyData.Tables["APCNDTL"].Select("DtlKey=" + row["DtlKey"])[0].Delete();
            }

            ClipboardHelper.SetDataObject(copyData);
        }

        /// <summary>
        /// Imports a clipboard DataSet as a whole document. Undo capture is paused during the
        /// import and a single state is saved afterwards, so the paste undoes as one step, even if
        /// the import fails partway.
        /// </summary>
        private void barButtonItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            IDataObject iData = Clipboard.GetDataObject();
            if (iData.GetDataPresent(typeof(DataSet)))
            {
                DataSet importData = (DataSet)iData.GetData(typeof(DataSet));
                myDetailRecordUndo.PauseCapture();
                try
                {
                    myCN.ImportData(importData, true);
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(null, ex.Message);
                }
                myDetailRecordUndo.SaveState();
                myDetailRecordUndo.ResumeCapture();
            }
        }

        /// <summary>
        /// Same flow as the whole-document paste, but passes false to ImportData so only item
        /// details are imported.
        /// </summary>
        private void barButtonItemPasteItemDetail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            IDataObject iData = Clipboard.GetDataObject();
            if (iData.GetDataPresent(typeof(DataSet)))
            {
                DataSet importData = (DataSet)iData.GetData(typeof(DataSet));
                myDetailRecordUndo.PauseCapture();
                try
                {
                    myCN.ImportData(importData, false);
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(null, ex.Message);
                }
                myDetailRecordUndo.SaveState();
                myDetailRecordUndo.ResumeCapture();
            }
        }

        /// <summary>
        /// A -1 key means the find dialog was cancelled. Otherwise the chosen note is loaded and
        /// imported as a whole document into the current one.
        /// </summary>
        private void barButtonItemCopyFromOtherCreditNote_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            long dockey = FormAPCNList.ShowFindAPCNDialog(myDBSetting);
            if (dockey == -1)
            {
                return;
            }

            try
            {
                APCNEntity importCN = APCNDataAccess.Create(myDBSetting).GetAPCN(dockey);
                myCN.ImportData(importCN.Data, true);
            }
            catch(Exception ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Needs the AP_CN_NEW right. Pending edits are committed, a fresh entity imports the
        /// current data, and it opens in its own threaded form as a New document, leaving this form
        /// unchanged.
        /// </summary>
        private void barButtonItemCopyToNewCreditNote_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_NEW", true))
            {
                return;
            }

            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            GridViewUtils.UpdateData(gridView2);

            try
            {
                APCNEntity newCN = APCNDataAccess.Create(myDBSetting).NewAPCN();
                newCN.ImportData(myCN.Data, true);
                new ThreadForm(typeof(FormAPCNEdit).AssemblyQualifiedName, new object[] { APCNFormAction.New, newCN, myDBSetting }).Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Copying from another note is blocked in View and KnockOff modes, the same as paste.
        /// </summary>
        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            barButtonItemCopyFromOtherCreditNote.Enabled = myFormAction != APCNFormAction.View && myFormAction != APCNFormAction.KnockOff;
        }

        /// <summary>
        /// The entity is updated only when the dialog returns OK with a different value, so an
        /// unchanged confirmation doesn't touch LocalNetTotal.
        /// </summary>
        private void simpleButtonChangeLocalNetTotal_Click(object sender, EventArgs e)
        {
            using (FormSetLocalNetTotal f = new FormSetLocalNetTotal(myDBSetting))
            {
                f.LocalNetTotal = myCN.LocalNetTotal;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    if (f.LocalNetTotal != myCN.LocalNetTotal)
                    {
                        myCN.LocalNetTotal = f.LocalNetTotal;
                    }
                }
            }
        }

        /// <summary>
        /// Ctrl+Down or F4 in the document number box opens the number format list, but only when
        /// that list is visible, which is limited to new documents.
        /// </summary>
        private void textEditDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Control && e.KeyCode == Keys.Down) || e.KeyCode == Keys.F4)
            {
                if (lookUpEditDocNoFormat.Visible)
                {
                    lookUpEditDocNoFormat.ShowPopup();
                    lookUpEditDocNoFormat.Focus();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Opens the document behind the double-clicked row by its Type and DocKey. The DocKey
        /// column must hold a long, or the cast throws.
        /// </summary>
        private void gridView2_DoubleClick(object sender, EventArgs e)
        {
            if (gridView2.RowCount == 0)
            {
                return;
            }

            DataRow currentRow = gridView2.GetDataRow(gridView2.FocusedRowHandle);
            if (currentRow == null)
            {
                return;
            }

            string docType = currentRow["Type"].ToString();
            long dockey = (long)currentRow["DocKey"];

            DocumentDispatcher.Open(myDBSetting, docType, dockey, false);
        }

        /// <summary>
        /// Limits editing for users who don't hold both rights. Edit-only users get the knock-off
        /// grid as read-only. Knock-off-only users get everything read-only except that grid, and
        /// lose the creditor search, the detail grid buttons and the net total button. A user with
        /// neither right keeps the controls as they are.
        /// </summary>
        private void SetupControls()
        {
            bool hasAccessEdit = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_EDIT", false);
            bool hasAccessKnockOff = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_KNOCK_OFF", false);

            if (hasAccessEdit && hasAccessKnockOff)
            {
                return;
            }

            if (hasAccessEdit)
            {
                SetReadOnly(gridControl2, null);
            }
            else if (hasAccessKnockOff)
            {
                searchButton.Enabled = false;
                panelGridButtons.Visible = false;
                simpleButtonChangeLocalNetTotal.Visible = false;
                SetReadOnly(this, gridControl2);
            }
        }

        /// <summary>
        /// Marks a control read-only and then stops, or else recurses into its children. Editors
        /// use Properties.ReadOnly, grid controls with a GridView mark every column read-only, and
        /// other controls use a bool ReadOnly property found by reflection. The excluded control
        /// and all its children are left untouched. A control that has a ReadOnly property isn't
        /// recursed into, and errors from setting it are ignored.
        /// </summary>
        private static void SetReadOnly(Control control, Control excludeControl)
        {
            if (control == excludeControl)
            {
                return;
            }

            if (control is BaseEdit)
            {
                ((BaseEdit)control).Properties.ReadOnly = true;
            }
            else if (control is DevExpress.XtraGrid.GridControl)
            {
                DevExpress.XtraGrid.GridControl grid = (DevExpress.XtraGrid.GridControl)control;
                if (grid.MainView is GridView)
                {
                    foreach (GridColumn column in ((GridView)grid.MainView).Columns)
                    {
                        column.OptionsColumn.ReadOnly = true;
                    }
                }
            }
            else
            {
                PropertyInfo readOnlyProperty = control.GetType().GetProperty("ReadOnly", typeof(bool));
                if (readOnlyProperty != null)
                {
                    try
                    {
                        readOnlyProperty.SetValue(control, true, null);
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (control.Controls.Count > 0)
                {
                    foreach (Control child in control.Controls)
                    {
                        SetReadOnly(child, excludeControl);
                    }
                }
            }
        }

        /// <summary>
        /// The customization window's open state is tracked so the Deactivate handler can ignore
        /// it.
        /// </summary>
        private void gridView2_ShowCustomizationForm(object sender, EventArgs e)
        {
            bCustomForm = true;
        }

        private void gridView2_HideCustomizationForm(object sender, EventArgs e)
        {
            bCustomForm = false;
        }

        /// <summary>
        /// The embedded navigator needs room, so it is shown only when the grid is taller than 132
        /// pixels.
        /// </summary>
        private void gridControl2_Resize(object sender, EventArgs e)
        {
            gridControl2.UseEmbeddedNavigator = gridControl2.Height > 132;
        }

        /// <summary>
        /// Writes the checkbox state straight into the entity, so the tax basis changes as soon as
        /// the box is toggled.
        /// </summary>
        private void ckEdtInclusiveTax_CheckedChanged(object sender, EventArgs e)
        {
            myCN.InclusiveTax = ckEdtInclusiveTax.Checked;
        }

        private void barBtnShowTaxSummary_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The tax summary is built from the master and detail tables currently in the entity,
            // saved or not.
            FormTaxSummary.ShowTaxSummary(this, myDBSetting, myCN.APCNTable, myCN.APCNDTLTable, null, TaxSummaryCallerType.APCreditNote);
        }

        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperReason.EditMRUItems();
        }
    }
}
