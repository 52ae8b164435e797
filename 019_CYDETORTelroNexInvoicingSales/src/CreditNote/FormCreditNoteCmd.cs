/*
 * Runs the credit note list window. It loads credit note master rows into a grid and opens,
 * deletes, prints and previews the selected document, while static members let other code do the
 * same by key or document number without the window. The constructor builds the command, report
 * and script objects and hands the form's buttons, links and menu to a
 * DocumentCommandFormController, which calls back into the private handlers. Data loading is lazy:
 * the grid is filled only when records are shown, and myLoadAllColumns decides whether every
 * column is fetched on each reload. A delegate registered with CreditNoteCommand.DataSetUpdate
 * keeps the grid in step with documents saved or removed elsewhere, and FormClosed unregisters it.
 * Script hooks run at initialize, load-data, before-preview and close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Controller;
using System.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    [SingleInstanceThreadForm]
    public partial class FormCreditNoteCmd : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private CreditNoteCommand myCreditNoteCmd;
        /// <summary>
        /// Builds report data sources for the instance print and preview paths; the static
        /// overloads create their own report object on every call.
        /// </summary>
        private CreditNoteListingReport myCreditNoteListingReport;
        /// <summary>
        /// Table bound to the grid. It is null until the first load, which ShowAllRecords uses to
        /// decide whether to query, and FormClosed clears and disposes it.
        /// </summary>
        private DataTable myCmdDataTable;
        private DocumentCommandFormController myCommandFormController;
        /// <summary>
        /// Starts false, so queries use the column list from BuildSQLColumnList(false). Once the
        /// grid asks for all columns it stays true, and every later reload (refresh, load option,
        /// post to GL) keeps fetching all columns.
        /// </summary>
        private bool myLoadAllColumns;
        /// <summary>
        /// Held so FormClosed can unregister the handler that was added; a non-null value means it
        /// is still registered.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        /// <summary>
        /// Script object named "CreditNoteCommandForm"; its RunMethod calls give scripts the
        /// OnFormInitialize, OnFormLoadData, BeforePreviewDocument and OnFormClosed hooks.
        /// </summary>
        private ScriptObject myScriptObject;
        protected UserAuthentication myUserAuthentication;

        public FormCreditNoteCmd(DBSetting dbSetting) 
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            
            // myDBSetting is assigned before InitCommandFormController, which reads it, and before
            // the grid and buttons receive it.
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "CreditNoteCommandForm");
            myCreditNoteCmd = CreditNoteCommand.Create(dbSetting);
            // Every change-tax confirmation raised by this command is answered by
            // FormConfirmChangeTaxTrans's dialog.
            myCreditNoteCmd.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
            myCreditNoteListingReport = CreditNoteListingReport.Create(dbSetting);

            // Registers UpdateDataSet for this DBSetting and keeps the delegate in the field in
            // one step, so the same instance is removed on close.
            CreditNoteCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = UpdateDataSet);
            
            // Overrides the designer's true value, so the list opens without the tick column.
            creditNoteGrid1.ShowTickColumn = false;
            creditNoteGrid1.Initialize(dbSetting);
            printButton1.ReportType = "Credit Note Document";
            printButton1.SetDBSetting(myDBSetting);
            previewButton1.ReportType = "Credit Note Document";
            previewButton1.SetDBSetting(myDBSetting);

            InitCommandFormController(barManager1);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Credit_Note.htm");

            // Writes an activity entry under "CN" naming the login user who opened the list.
            Activity.Log(myDBSetting, "CN", 0, 0, Localizer.GetString(CreditNoteString.OpenedCreditNoteListWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Opens FormCreditNoteEntry on its own ThreadForm, choosing the constructor by the credit
        /// note's runtime type and passing the document as its one argument. Callers check for null
        /// first, because GetType on a null document would throw.
        /// </summary>
        public static void StartEntryForm(CreditNote creditnote)
        {
            ThreadForm form = new ThreadForm(typeof(FormCreditNoteEntry).AssemblyQualifiedName, new Type[] { creditnote.GetType() }, new object[] { creditnote });
            form.Show();
        }

        /// <summary>
        /// Static entry point that needs no open list window: it checks INV_SALES_CN_NEW, creates a
        /// fresh command and a new document, and shows any AppException as a message with no owner
        /// window.
        /// </summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_CN_NEW", true))
                return;

            try
            {
                StartEntryForm(CreditNoteCommand.Create(dbSetting).AddNew());
            }
            catch (AppException err)
            {
                AppMessage.ShowErrorMessage(null, err.Message);
            }
        }

        /// <summary>
        /// Unlike the instance View, this builds its own CreditNoteCommand per call; a null result
        /// from View means the key matched no record, and only a message is shown.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_CN_VIEW", true))
                return;

            try
            {
                CreditNote creditNote = CreditNoteCommand.Create(dbSetting).View(docKey);
                if (creditNote == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(CreditNoteStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(creditNote);
                }
            }
            catch (AppException err)
            {
                AppMessage.ShowErrorMessage(null, err.Message);
            }
        }

        /// <summary>
        /// Resolves a document number to its DocKey with a parameterised query on the CN table,
        /// then delegates to the key overload; an unknown number shows an error naming it and
        /// stops. The string overloads of PrintDocument and PreviewDocument follow the same
        /// pattern.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, string docNo)
        {
            object docKey = dbSetting.ExecuteScalar("SELECT DocKey FROM CN WHERE DocNo=?", docNo);
            if (docKey == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(CreditNoteStringId.ErrorMessage_UnableToViewCreditNote, docNo));
                return;
            }
            long docKeyID = (long)docKey;
            ViewDocument(dbSetting, docKeyID);
        }

        /// <summary>
        /// The base print right is always needed. When the printed-document system option is on and
        /// the print count is above zero, INV_SALES_CN_PRINTED_PRINT is needed as well; for
        /// example, a note printed twice needs both rights, while one never printed needs only the
        /// first.
        /// </summary>
        public static void PrintDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_CN_DOC_REPORT_PRINT", true))
                return;

            if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(dbSetting, "CN", docKey) > 0)
                {
                    if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_CN_PRINTED_PRINT", Localizer.GetString(BaseStringId.AdditionalAccessRight_PrintPrintedDocument)))
                        return;
                }
            }
            
            try
            {
                CreditNoteListingReport creditNoteReport = CreditNoteListingReport.Create(dbSetting);
                // A key with no CN row gives a null DocNo, and then nothing is printed and no
                // message appears.
                object docNo = dbSetting.ExecuteScalar("SELECT DocNo FROM CN WHERE DocKey=?", docKey);

                if (docNo != null)
                {
                    // The report title is the localized credit note caption with DocNo filled in;
                    // DocType, DocKey and UpdatePrintCountTableName name this CN document for the
                    // report tool.
                    ReportTool.PrintReport("Credit Note Document", creditNoteReport.GetReportDataSource(docKey), dbSetting, useDefaultReport,
                        creditNoteReport.GetBasicReportOption(),
                        new ReportInfo(
                            Localizer.GetString(CreditNoteString.CreditNote, docNo),
                            "INV_SALES_CN_DOC_REPORT_PRINT"
                            , "INV_SALES_CN_DOC_REPORT_EXPORT"
                            )
                        {
                            DocType = "CN",
                            DocKey = docKey,
                            UpdatePrintCountTableName = "CN"
                        }
                        );
                }
            }
            catch (AppException err)
            {
                AppMessage.ShowErrorMessage(err.Message);
            }
        }

        public static void PrintDocument(DBSetting dbSetting, string docNo, bool useDefaultReport)
        {
            object docKey = dbSetting.ExecuteScalar("SELECT DocKey FROM CN WHERE DocNo=?", docNo);
            if (docKey == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(CreditNoteStringId.ErrorMessage_UnableToPrintCreditNote, docNo));
                return;
            }
            long docKeyID = (long)docKey;
            PrintDocument(dbSetting, docKeyID, useDefaultReport);
        }

        /// <summary>
        /// Same rules as PrintDocument but with the preview rights, and it also passes email and
        /// fax details for the document. No script hook or check-before handlers are attached here,
        /// unlike the instance PreviewDocument.
        /// </summary>
        public static void PreviewDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_CN_DOC_REPORT_PREVIEW", true))
                return;

            if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(dbSetting, "CN", docKey) > 0)
                {
                    if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_CN_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.AdditionalAccessRight_PreviewPrintedDocument)))
                        return;
                }
            }
            
            try
            {
                CreditNoteListingReport creditNoteReport = CreditNoteListingReport.Create(dbSetting);
                object docNo = dbSetting.ExecuteScalar("SELECT DocNo FROM CN WHERE DocKey=?", docKey);

                if (docNo != null)
                {
                    ReportTool.PreviewReport("Credit Note Document", creditNoteReport.GetReportDataSource(docKey), dbSetting, useDefaultReport, false,
                        creditNoteReport.GetBasicReportOption(),
                        new ReportInfo(
                            Localizer.GetString(CreditNoteString.CreditNote, docNo),
                            "INV_SALES_CN_DOC_REPORT_PRINT"
                            , "INV_SALES_CN_DOC_REPORT_EXPORT"
                            )
                        {
                            DocType = "CN",
                            DocKey = docKey,
                            UpdatePrintCountTableName = "CN",
                            EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(docKey, "CN", true, dbSetting)
                        }
                        );
                }
            }
            catch (AppException err)
            {
                AppMessage.ShowErrorMessage(err.Message);
            }
        }

        public static void PreviewDocument(DBSetting dbSetting, string docNo, bool useDefaultReport)
        {
            object docKey = dbSetting.ExecuteScalar("SELECT DocKey FROM CN WHERE DocNo=?", docNo);
            if (docKey == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(CreditNoteStringId.ErrorMessage_UnableToPreviewCreditNote, docNo));
                return;
            }
            long docKeyID = (long)docKey;
            PreviewDocument(dbSetting, docKeyID, useDefaultReport);
        }

        /// <summary>
        /// Opens a temporary document held in the KIV folder. On InvalidDocStructureException the
        /// stored temporary document is deleted after the message is shown; any other AppException
        /// leaves it in place.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            try
            {
                CreditNote creditNote = (CreditNote)CreditNoteCommand.Create(dbSetting).LoadFromKIVFolder(docKey);
                if (creditNote == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(CreditNoteStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(creditNote);
                }
            }
            catch (AppException err)
            {
                AppMessage.ShowErrorMessage(err.Message);

                if (err is InvalidDocStructureException)
                {
                    TempDocument.Delete(dbSetting, docKey);
                }
            }
        }
        
        /// <summary>
        /// The last constructor argument is true only when the express edition is absent. Each
        /// event property connects a controller action to a handler in this form, each
        /// Set...Control call hands over the control that triggers it, and the grid view is passed
        /// as the main view.
        /// </summary>
        private void InitCommandFormController(DevExpress.XtraBars.BarManager mainMenu)
        {
            myCommandFormController = new DocumentCommandFormController(myDBSetting, this, mainMenu, !ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has);
            myCommandFormController.NewDocumentEvent = NewDocument;
            myCommandFormController.EditDocumentEvent = EditDocument;
            myCommandFormController.ViewDocumentEvent = ViewDocument;
            myCommandFormController.DeleteDocumentEvent = DeleteDocument;
            myCommandFormController.PrintWithDefaultReportEvent = PrintDocument;
            myCommandFormController.PreviewWithDefaultReportEvent = PreviewDocument;
            myCommandFormController.FindEvent = Find;
            myCommandFormController.GeneralPrintEvent = GeneralPrint;
            myCommandFormController.RefreshGridEvent = RefreshGrid;
            myCommandFormController.ShowAllRecordsEvent = ShowAllRecords;
            myCommandFormController.DesignDocumentStyleReportEvent = DesignDocumentStyleReport;
            myCommandFormController.DesignListingStyleReportEvent = DesignDocumentListingStyleReport;
            myCommandFormController.DesignDetailListingReportEvent = DesignDetailListingReport;
            myCommandFormController.ReportOptionEvent = ReportOption;
            myCommandFormController.SetNewControl(lblNew);
            myCommandFormController.SetFindControl(lblFind);
            myCommandFormController.SetPrintControl(lblPrint);
            myCommandFormController.SetShowAllControl(labelShowGrid);
            myCommandFormController.SetMainGridView(creditNoteGrid1.GridView);
            myCommandFormController.SetPreviewWithDefaultReportControl(previewButton1);
            myCommandFormController.SetEditDocumentControl(simpleButtonEdit);
            myCommandFormController.SetViewDocumentControl(simpleButtonView);
            myCommandFormController.SetDeleteDocumentControl(simpleButtonDelete);
            myCommandFormController.SetPrintWithDefaultReportControl(printButton1);
            myCommandFormController.SetRefreshGridControl(simpleButtonRefresh);
            // Adds an extra entry under the controller's report menu that opens the document
            // report control settings for "CN".
            DevExpress.XtraBars.BarButtonItem barBtnDocStyleReportControl = myCommandFormController.AddBarButtonUnderReportMenu(false);
            barBtnDocStyleReportControl.Name = "barBtnDocStyleReportControl";
            barBtnDocStyleReportControl.Caption = Localizer.GetString(CreditNoteStringId.DocumentStyleReportControl);
            barBtnDocStyleReportControl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barBtnDocStyleReportControl_ItemClick);

            CYDETOR.Controls.Utils.SetHottrackControls(lblNew, lblFind, lblPrint, labelShowGrid);
        }

        /// <summary>
        /// Instance counterpart of the static NewDocument, using the form's command and this window
        /// as message owner; a failed AddNew is reported and no entry form opens.
        /// </summary>
        private void NewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_NEW", this))
                return;

            CreditNote creditnote;

            try
            {
                creditnote = myCreditNoteCmd.AddNew();
            }
            catch (AppException err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
                creditnote = null;
            }

            if (creditnote != null)
            {
                StartEntryForm(creditnote);
            }
        }

        /// <summary>
        /// Needs INV_SALES_CN_EDIT. A negative FocusedRowHandle (no focused row, or a group row)
        /// does nothing and shows no message, unlike GetSelectedDocKey. For an already printed note
        /// with the printed-document option on, INV_SALES_CN_PRINTED_EDIT is also required before
        /// Edit loads the document.
        /// </summary>
        private void EditDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_EDIT", this))
                return;

            if (creditNoteGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow r = creditNoteGrid1.GetFocusedDataRow();
                if (r != null)
                {
                    long dockey = CYDETOR.Data.Convert.ToInt64(r["DocKey"]);

                    if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "CN", dockey) > 0)
                        {
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.AdditionalAccessRight_EditPrintedDocument)))
                                return;
                        }
                    }

                    Edit(dockey);
                }
            }
        }

        /// <summary>
        /// Viewing has no printed-document check; only INV_SALES_CN_VIEW is tested.
        /// </summary>
        private void ViewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_VIEW", this))
                return;

            if (creditNoteGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow r = creditNoteGrid1.GetFocusedDataRow();
                if (r != null)
                {
                    long dockey = CYDETOR.Data.Convert.ToInt64(r["DocKey"]);
                    View(dockey);
                }
            }
        }

        private void DeleteDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_DELETE", this))
                return;

            // The grid's edit is ended before the focused row is read.
            creditNoteGrid1.EndEdit();
            string docNo = "";
            // GetSelectedDocKey returns -1 when no row is selected, and then nothing else happens.
            long dockey = GetSelectedDocKey(ref docNo);

            if (dockey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "CN", dockey) > 0)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.AdditionalAccessRight_DeletePrintedDocument)))
                            return;
                    }
                }

                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(CreditNoteStringId.ConfirmMessage_DeleteCreditNote, docNo)))
                {
                    try
                    {
                        // After the command deletes the record, the matching grid row is found by
                        // primary key and marked deleted, so the list changes without a reload. A
                        // DBConcurrencyException from the delete is shown as document-not-found,
                        // and the row stays.
                        myCreditNoteCmd.Delete(dockey);

                        DataRow r = myCmdDataTable.Rows.Find(dockey);
                        if (r != null)
                            r.Delete();

                        AppMessage.ShowMessage(Localizer.GetString(CreditNoteStringId.ShowMessage_DeletedSuccessfully));
                    }
                    catch (System.Data.DBConcurrencyException)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(CreditNoteStringId.ErrorMessage_UnableToFindDocument));
                    }
                    catch (AppException err)
                    {
                        AppMessage.ShowErrorMessage(this, err.Message);
                    }
                }
            }
        }

        /// <summary>
        /// The selection is read before any right check, so an empty selection shows the
        /// not-selected message even to a user without print rights. After that the same two-level
        /// rule as in the static overload applies, using the form's shared report object.
        /// </summary>
        private void PrintDocument(bool defaultReport)
        {
            string docNo = "";
            long dockey = GetSelectedDocKey(ref docNo);

            if (dockey > -1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_DOC_REPORT_PRINT", this))
                    return;

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "CN", dockey) > 0)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.AdditionalAccessRight_PrintPrintedDocument)))
                            return;
                    }
                }

                ReportTool.PrintReport("Credit Note Document", myCreditNoteListingReport.GetReportDataSource(dockey), myDBSetting, defaultReport,
                    myCreditNoteListingReport.GetBasicReportOption(),
                    new ReportInfo(
                        Localizer.GetString(CreditNoteString.CreditNote, docNo),
                        "INV_SALES_CN_DOC_REPORT_PRINT"
                        , "INV_SALES_CN_DOC_REPORT_EXPORT"
                        )
                    {
                        DocType = "CN",
                        DocKey = dockey,
                        UpdatePrintCountTableName = "CN"
                    }
                    );
            }
        }

        /// <summary>
        /// Here the printed-document preview right is checked before the base preview right.
        /// </summary>
        private void PreviewDocument(bool defaultReport)
        {
            string docNo = "";
            long dockey = GetSelectedDocKey(ref docNo);

            if (dockey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "CN", dockey) > 0)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.AdditionalAccessRight_PreviewPrintedDocument)))
                            return;
                    }
                }

                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_DOC_REPORT_PREVIEW", this))
                    return;

                ReportInfo reportInfo = new ReportInfo(
                        Localizer.GetString(CreditNoteString.CreditNote, docNo),
                        "INV_SALES_CN_DOC_REPORT_PRINT"
                        , "INV_SALES_CN_DOC_REPORT_EXPORT"
                        );
                reportInfo.DocType = "CN";
                reportInfo.DocKey = dockey;
                reportInfo.UpdatePrintCountTableName = "CN";
                reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(dockey, "CN", true, myDBSetting);
                // Printing and exporting from this preview go through CheckBeforePrint and
                // CheckBeforeExport, which read the script's decision from Tag.
                reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                // The script's BeforePreviewDocument receives the email and fax details and the
                // key, and may turn off preview, print or export. Tag must be set before the
                // preview opens, because both check handlers cast it.
                BeforePreviewDocumentEventArgs eventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                reportInfo.Tag = eventArgs;

                // When the script leaves AllowPreview false, nothing is shown and no message
                // appears.
                if (eventArgs.AllowPreview)
                {
                    ReportTool.PreviewReport("Credit Note Document", myCreditNoteListingReport.GetReportDataSource(dockey), myDBSetting, defaultReport, false,
                            myCreditNoteListingReport.GetBasicReportOption(),
                            reportInfo);
                }
            }
        }

        /// <summary>
        /// Returns false when the script blocked printing, or when the printed-document option is
        /// on, the note was already printed and the extra right is refused; otherwise it returns
        /// true. The print count is read at the time of the check.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "CN", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.AdditionalAccessRight_PrintPrintedDocument)))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same logic as CheckBeforePrint for exporting, using AllowExport and
        /// INV_SALES_CN_PRINTED_EXPORT.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "CN", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.AdditionalAccessRight_ExportPrintedDocument)))
                    return false;
                }
            }

            return true;

        }

        /// <summary>
        /// Modal search dialog that shares this form's command; the using block disposes it once it
        /// closes.
        /// </summary>
        private void Find()
        {
            using (FormCreditNoteFind f = new FormCreditNoteFind(myCreditNoteCmd))
            {
                f.ShowDialog(this);
            }
        }

        /// <summary>
        /// Always queries again, keeping the current all-columns choice.
        /// </summary>
        private void RefreshGrid()
        {
            SetupDataSource(myLoadAllColumns);
        }

        /// <summary>
        /// The express edition goes straight to the listing report. Otherwise the picker's result
        /// decides: 0 prints the listing, 1 the detail listing, and any other value prints nothing.
        /// </summary>
        private void GeneralPrint()
        {
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
            {
                CommandCenter.PrintCNListing();
            }
            else
            {
                int res = FormSelectListingReportType.SelectListingReportType(new string[] { 
                    Localizer.GetString(CreditNoteStringId.Code_BatchPrintCreditNote_PrintCreditNoteListing), 
                    Localizer.GetString(CreditNoteStringId.Code_PrintCreditNoteDetailListing) 
                });

                if (res == 0)
                {
                    CommandCenter.PrintCNListing();
                }
                else if (res == 1)
                {
                    CommandCenter.PrintCNDetailListing();
                }
            }
        }

        /// <summary>
        /// Hides or shows the grid panel. The first time it becomes visible the data is loaded;
        /// later shows reuse the loaded table without querying again.
        /// </summary>
        private void ShowAllRecords(bool show)
        {
            panelGrid.Visible = show;
            if (panelGrid.Visible && myCmdDataTable == null)
            {
                SetupDataSource(myLoadAllColumns);
            }
        }

        /// <summary>
        /// Returns the focused row's DocKey and fills docNo for messages and report titles. When
        /// the result set has no DocNo column, docNo becomes text such as "(Internal DocKey=42)". A
        /// focused handle that yields no DataRow returns -1 silently, while no focused row shows
        /// the not-selected message and returns -1.
        /// </summary>
        private long GetSelectedDocKey(ref string docNo)
        {
            if (creditNoteGrid1.GridView.FocusedRowHandle >= 0)
            {
                System.Data.DataRow r = creditNoteGrid1.GetFocusedDataRow();
                if (r != null)
                {
                    if (r.Table.Columns.Contains("DocNo"))
                        docNo = r["DocNo"].ToString();
                    else
                        docNo = "(Internal DocKey=" + r["DocKey"].ToString() + ")";

                    return (CYDETOR.Data.Convert.ToInt64(r["DocKey"]));
                }
            }
            else
            {
                AppMessage.ShowMessage(this, Localizer.GetString(CreditNoteStringId.ErrorMessage_RecordDoesNotSelected));
            }

            return -1;
        }

        /// <summary>
        /// Called through CreditNoteCommand.DataSetUpdate for this DBSetting with a saved or
        /// removed document's data set. The first row of its "Master" table gives the DocKey, which
        /// is looked up in the grid table by primary key.
        /// </summary>
        private void UpdateDataSet(System.Data.DataSet ds, AsyncDataSetUpdateAction action)
        {
            System.Data.DataTable t = (System.Data.DataTable)creditNoteGrid1.DataSource;

            // Rows.Find needs a primary key, so a table without one is left untouched.
            if (t == null || t.PrimaryKey.Length == 0)
                return; //it is not destroyed

            System.Data.DataTable t1 = ds.Tables["Master"];
            long docKey = CYDETOR.Data.Convert.ToInt64(t1.Rows[0]["DocKey"]);
            System.Data.DataRow r = t.Rows.Find(docKey);

            // For Update, a missing row is created, and each grid column whose name also exists in
            // Master receives Master's value. For example, grid columns DocKey, DocNo and Total
            // against Master columns DocKey, DocNo, Total and Note copy three values and ignore
            // Note; a grid column absent from Master keeps its old value, or stays empty on a new
            // row.
            if (action == AsyncDataSetUpdateAction.Update)
            {
                if (r == null)
                    r = t.NewRow();

                foreach (System.Data.DataColumn c in r.Table.Columns)
                {
                    int i = t1.Columns.IndexOf(c.ColumnName);
                    if (i >= 0)
                        r[c] = t1.Rows[0][i];
                }

                r.EndEdit();

                // A row made by NewRow is still detached and only joins the table here, after its
                // values are set.
                if (r.RowState == System.Data.DataRowState.Detached)
                    t.Rows.Add(r);

                // Asks the command to regenerate transfer-from data for this one document in the
                // grid table.
                myCreditNoteCmd.GenerateTransferFromForOneDocument(t, docKey);

                // Moves grid focus to the changed document by scanning rows 0 to RowCount-1 and
                // stopping at the first one with the same DocKey.
                for (int i = 0; i < creditNoteGrid1.GridView.RowCount; i++)
                {
                    DataRow dr = creditNoteGrid1.GridView.GetDataRow(i);
                    if (dr != null)
                    {
                        if (CYDETOR.Data.Convert.ToInt64(dr["DocKey"]) == docKey)
                        {
                            creditNoteGrid1.GridView.FocusedRowHandle = i;
                            break;
                        }
                    }
                }
            }
            else
            {
                // Any other action removes the row if present. AcceptChanges then drops it from
                // the table entirely, along with accepting any other pending changes, rather than
                // leaving it marked deleted.
                if (r != null)
                    r.Delete();
                t.AcceptChanges();
            }
        }
        
        /// <summary>
        /// Raised by the grid when it needs every column; switches the form to all-column loading
        /// for this reload and all later ones.
        /// </summary>
        private void ReloadAllColumns(object sender, System.EventArgs e)
        {
            myLoadAllColumns = true;
            SetupDataSource(true);
        }

        /// <summary>
        /// Builds the SELECT list from the grid, loads master data through the command, passes the
        /// table to CommonFunction.GenerateMonthYear for DocDate, and binds it. An AppException is
        /// shown, and myCmdDataTable keeps its old value, or holds the new table if a later step
        /// failed. OnFormLoadData runs in every case with whatever myCmdDataTable holds, which can
        /// be null.
        /// </summary>
        private void SetupDataSource(bool isLoadAllColumn)
        {
            try
            {
                string selectColumns = creditNoteGrid1.BuildSQLColumnList(isLoadAllColumn);
                myCmdDataTable = myCreditNoteCmd.LoadAllMasterData(selectColumns, false);
                CommonFunction.GenerateMonthYear(myCmdDataTable, "DocDate");
                creditNoteGrid1.DataSource = myCmdDataTable;
            }
            catch (AppException err)
            {
                AppMessage.ShowErrorMessage(err.Message);
            }

            FormLoadDataEventArgs eventArgs = new FormLoadDataEventArgs(this, myCmdDataTable);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }

        /// <summary>
        /// Opens the designer for a report type by name; the document style uses the same name as
        /// the print and preview calls.
        /// </summary>
        private void DesignDocumentStyleReport()
        {
            ReportTool.DesignReport("Credit Note Document", myDBSetting);
        }

        private void DesignDocumentListingStyleReport()
        {
            ReportTool.DesignReport("Credit Note Listing", myDBSetting);
        }

        private void DesignDetailListingReport()
        {
            ReportTool.DesignReport("Credit Note Detail Listing", myDBSetting);
        }

        /// <summary>
        /// Saves the report option after the dialog closes, whatever the user did in it.
        /// </summary>
        private void ReportOption()
        {
            FormBasicReportOption.ShowReportOption(myCreditNoteCmd.ReportOption);
            myCreditNoteCmd.SaveReportOption();
        }

        #region Edit/View dockey

        /// <summary>
        /// Loads the document for editing through the command. A null result means it no longer
        /// exists and shows a message; only a non-null document opens an entry form.
        /// </summary>
        private void Edit(long dockey)
        {
            CreditNote creditnote;
            try
            {
                creditnote = myCreditNoteCmd.Edit(dockey);

                if (creditnote == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(CreditNoteStringId.ErrorMessage_RecordDoesNotExist));
                }
            }
            catch (AppException err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
                creditnote = null;
            }

            if (creditnote != null)
            {
                StartEntryForm(creditnote);
            }
        }

        /// <summary>
        /// Same flow as Edit, but loads through the command's View.
        /// </summary>
        private void View(long dockey)
        {
            CreditNote creditnote;
            try
            {
                creditnote = myCreditNoteCmd.View(dockey);

                if (creditnote == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(CreditNoteStringId.ErrorMessage_RecordDoesNotExist));
                }
            }
            catch (AppException err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
                creditnote = null;
            }

            if (creditnote != null)
            {
                StartEntryForm(creditnote);
            }
        }
        #endregion

        /// <summary>
        /// Restores the load-data option saved under "CNLoadDataOption.Setting" for this user,
        /// falling back to a new default setting when none is stored.
        /// </summary>
        private void FormQuotationCmd_Load(object sender, System.EventArgs e)
        {
            myCreditNoteCmd.CmdFormStartupSetting = (CmdFormStartupSetting)PersistenceUtil.LoadUserSetting("CNLoadDataOption.Setting");
            if (myCreditNoteCmd.CmdFormStartupSetting == null)
                myCreditNoteCmd.CmdFormStartupSetting = new CmdFormStartupSetting();

            // Assigning Checked from the registry fires chkEdtShowAtStartup_CheckedChanged when
            // the value differs from the check box's current state, which writes the same value
            // back. Scripts then initialize before the controller is told whether to show records.
            bool showAllRecords = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.CommandFormStartupID.CreditNoteCommandFormStartupID());
            chkEdtShowAtStartup.Checked = showAllRecords;

            FormInitialize();
            myCommandFormController.ShowAll(showAllRecords);
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs eventArgs = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }

        /// <summary>
        /// Unbinds the grid before clearing and disposing its table, unregisters the update
        /// delegate so saves from other windows no longer reach this form, and cleans up the
        /// controller. The command is already null when OnFormClosed runs, so script handlers get
        /// null from Command.
        /// </summary>
        private void FormCreditNoteCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (myCmdDataTable != null)
            {
                creditNoteGrid1.DataSource = null;
                myCmdDataTable.Clear();
                myCmdDataTable.Dispose();
                myCmdDataTable = null;
            }

            myCreditNoteCmd = null;

            if (myUpdateDataSetDelegate != null)
            {
                CreditNoteCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }

            if (myCommandFormController != null)
            {
                myCommandFormController.Cleanup();
                myCommandFormController = null;
            }

            FormClosedEventArgs eventArgs = new FormClosedEventArgs(this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }

        /// <summary>
        /// Stores the check box state in DBRegistry, and FormQuotationCmd_Load reads it the next
        /// time this window opens.
        /// </summary>
        private void chkEdtShowAtStartup_CheckedChanged(object sender, System.EventArgs e)
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            RegistryID.CommandFormStartupID.CreditNoteCommandFormStartupID registryID = new RegistryID.CommandFormStartupID.CreditNoteCommandFormStartupID();
            registryID.NewValue = chkEdtShowAtStartup.Checked;
            registry.SetValue(registryID);
        }

        /// <summary>
        /// Base for script event arguments. Its properties read the form's private fields at access
        /// time, so they reflect the current state rather than values taken at construction.
        /// </summary>
        public class FormEventArgs
        {
            private FormCreditNoteCmd myForm;

            public FormEventArgs(FormCreditNoteCmd form)
            {
                myForm = form;
            }

            public CreditNoteCommand Command { get { return myForm.myCreditNoteCmd; } }
            public DevExpress.XtraBars.BarManager BarManager { get { return myForm.barManager1; } }
            public DevExpress.XtraEditors.PanelControl PanelAction { get { return myForm.panelCmd; } }
            public DevExpress.XtraEditors.PanelControl PanelGrid { get { return myForm.panelGrid; } }
            public DevExpress.XtraGrid.GridControl GridControl { get { return myForm.creditNoteGrid1.GridControl; } }
            public FormCreditNoteCmd Form { get { return myForm; } }
            public DBSetting DBSetting { get { return myForm.myDBSetting; } }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormCreditNoteCmd form)
                : base(form)
            {
            }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormCreditNoteCmd form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Carries the table just loaded, which can be null after a failed first load.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormCreditNoteCmd form, DataTable gridDataTable) : base(form)
            {
                myGridDataTable = gridDataTable;
            }
            
            public DataTable GridDataTable { get { return myGridDataTable; } }
        }

        /// <summary>
        /// Opens the load-data option dialog. OK stores its setting on the command and reloads;
        /// cancel changes nothing.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FormLoadDataOption form = new FormLoadDataOption("CNLoadDataOption.Setting"))
            {
                form.ShowDialog();
                if (form.DialogResult == DialogResult.OK)
                {
                    myCreditNoteCmd.CmdFormStartupSetting = form.CmdFormStartupSetting;
                    SetupDataSource(myLoadAllColumns);
                }
            }
        }

        /// <summary>
        /// Draws the group panel text through GridViewHelper for "CN".
        /// </summary>
        void creditNoteGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            GridViewHelper.DrawGroupPanelCommandFormString(sender, e, true, "CN", myDBSetting);
        }

        /// <summary>
        /// Opens the post-to-GL dialog for "CN" documents; the grid reloads only when it returns
        /// OK.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FormSalesPostToGL form = new FormSalesPostToGL(myDBSetting, "CN"))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    SetupDataSource(myLoadAllColumns);
                }
            }
        }

        void barBtnDocStyleReportControl_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FormDocumentReportControlSetting form = new FormDocumentReportControlSetting(myDBSetting, "CN"))
            {
                form.ShowDialog();
            }
        }
    }
}
