/*
 * Runs the journal entry list window: a grid of entry headers with commands to create, find, view,
 * edit, delete, preview, print and design reports for entries, each opening the entry form on its
 * own thread. The constructor builds the command object and hands each command handler to a
 * DocumentCommandFormController, which owns the links and buttons. The Load handler then sets up
 * the grid, applies the multi-currency module setting and loads the startup state, which fills the
 * grid only when the show-all option is on. Saves made elsewhere come back through UpdateDataSet,
 * which patches the bound table in place. Script hooks run at initialize, load-data, preview and
 * close, and the closed handler removes every listener registered earlier.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Controls;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex;
using CYDETOR.Utils;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.RegistryID.CommandFormStartupID;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Scripting;
using System.IO;
using CYDETOR.TelroNex.Help;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
    [CYDETOR.Application.SingleInstanceThreadForm()]
	public partial class FormJournalEntryCmd : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Base argument passed to the form's script hooks. Each property reads the form's field
        /// when it is read, not when the object is built, so a script sees the form's current
        /// state; Command returns null once the form has closed.
        /// </summary>
        public class FormEventArgs
        {
            private FormJournalEntryCmd myForm;

            public FormEventArgs(FormJournalEntryCmd form) { myForm = form; }


            public JournalEntryCommand Command { get { return myForm.myJournalEntryCmd; } }
            public DevExpress.XtraBars.BarManager BarManager { get { return myForm.barManager1; } }
            public DevExpress.XtraEditors.PanelControl PanelAction { get { return myForm.panelCmd; } }
            public DevExpress.XtraEditors.PanelControl PanelGrid { get { return myForm.panelGrid; } }
            public DevExpress.XtraGrid.GridControl GridControl { get { return myForm.gridControlAll; } }
            public FormJournalEntryCmd Form { get { return myForm; } }
            public DBSetting DBSetting { get { return myForm.myDBSetting; } }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormJournalEntryCmd form) : base(form) { }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormJournalEntryCmd form) : base(form) { }
        }

        public class FormLoadDataEventArgs : FormEventArgs
        {
            /// <summary>
            /// The table the grid is bound to after a search. It is passed in by SearchAll and not
            /// copied, so scripts change the rows the grid shows.
            /// </summary>
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormJournalEntryCmd form, DataTable gridDataTable) : base(form) { myGridDataTable = gridDataTable; }
            public DataTable GridDataTable { get { return myGridDataTable; } }

        }

        /// <summary>
        /// The command object that runs every query, add, edit, view and delete. It is set to null
        /// in the closed handler, so nothing may use it after the form closes.
        /// </summary>
        private JournalEntryCommand myJournalEntryCmd;
        private DBSetting myDBSetting;
        private DocumentCommandFormController myCommandFormController;
        /// <summary>
        /// Id of the group summary built last, used by InitGroupSummary to skip rebuilding when
        /// nothing has changed.
        /// </summary>
        private string myGroupSummaryId = "";
        /// <summary>
        /// Kept in a field so the closed handler can remove the same delegate instance that Load
        /// added.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// Last known on-screen positions of the currency columns. SetModuleFeature saves them
        /// before hiding the columns and restores them when multi-currency is turned back on.
        /// </summary>
        private int myColCurrencyCodeVisibleIndex;
        private int myColCurrencyRateVisibleIndex;
        private CustomizeGridLayout myCustomizeGridLayout;
        /// <summary>
        /// Kept so the same delegate instance can be removed from JournalEntryCommand.DataSetUpdate
        /// when the form closes.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        private ScriptObject myScriptObject;
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;

        public FormJournalEntryCmd(DBSetting dbSetting)
		{
			// Must run first, because every later step uses controls created here.
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            myJournalEntryCmd = JournalEntryCommand.Create(myDBSetting);
            myJournalEntryCmd.ConfirmChangeTaxTransFormEvent += FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm;
            
            myScriptObject = ScriptManager.CreateObject(dbSetting, "JournalEntryCommandForm");

            // Registers UpdateDataSet for this database setting so saves of journal entries
            // refresh this grid. The closed handler unregisters it; if it did not, the static list
            // would keep the closed form alive.
            JournalEntryCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
            
            // This report type string must match the name PreviewDocument and PrintDocument pass
            // to ReportTool.
            previewButton.ReportType = "Journal Entry Document";
            previewButton.SetDBSetting(myDBSetting);
            printButton.ReportType = "Journal Entry Document";
            printButton.SetDBSetting(myDBSetting);
            
            InitCommandFormController(barManager1);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Journal_Entry.htm");
            ActivityStream.Activity.Log(myDBSetting, "JE", 0, 0, Localizer.GetString(JournalEntryString.OpenJournalEntry, myUserAuthentication.LoginUserID), "");
        }
        /// <summary>
        /// Connects each controller event to a private handler and gives the controller the links
        /// and buttons it drives, so all command UI goes through the controller and not through
        /// click handlers on this form.
        /// </summary>
        private void InitCommandFormController(BarManager barManager)
        {
            myCommandFormController = new DocumentCommandFormController(myDBSetting, this, barManager, false);
            myCommandFormController.NewDocumentEvent = this.NewDocument;
            myCommandFormController.EditDocumentEvent = EditDocument;
            myCommandFormController.ViewDocumentEvent = this.ViewDocument;
            myCommandFormController.DeleteDocumentEvent = DeleteDocument;
            myCommandFormController.PreviewWithDefaultReportEvent = PreviewDocument;
            myCommandFormController.PrintWithDefaultReportEvent = PrintDocument;
            myCommandFormController.FindEvent = Find;
            myCommandFormController.GeneralPrintEvent = GeneralPrint;
            myCommandFormController.RefreshGridEvent = RefreshGrid;
            myCommandFormController.ShowAllRecordsEvent = ShowAllRecords;
            myCommandFormController.DesignDocumentStyleReportEvent = DesignDocumentStyleReport;
            myCommandFormController.DesignListingStyleReportEvent = DesignListingStyleReport;
            myCommandFormController.ReportOptionEvent = ReportOption;
            
            myCommandFormController.SetNewControl(lblNew);
            myCommandFormController.SetFindControl(lblFind);
            myCommandFormController.SetPrintControl(lblPrint);
            myCommandFormController.SetShowAllControl(lblShowAll);
            myCommandFormController.SetMainGridView(this.gridViewMain);
            myCommandFormController.SetEditDocumentControl(sbtnEdit);
            myCommandFormController.SetViewDocumentControl(sbtnView);
            myCommandFormController.SetDeleteDocumentControl(sbtnDel);
            myCommandFormController.SetPreviewWithDefaultReportControl(previewButton);
            myCommandFormController.SetPrintWithDefaultReportControl(printButton);
            myCommandFormController.SetRefreshGridControl(sbtnRefresh);

            CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { lblNew, lblFind, lblPrint, lblShowAll });
        }
        /// <summary>
        /// Gives each data field name a display format type and applies them to the form's
        /// controls. Both TotalDR and NetTotalDR get the currency format.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil util = new FormControlUtil(myDBSetting);
            util.AddField("DocDate", "Date");
            util.AddField("TaxDate", "Date");
            
            util.AddField("TotalDR", "Currency");
            util.AddField("NetTotalDR", "Currency");
            util.AddField("CurrencyRate", "CurrencyRate");
            
            util.AddField("LastModified", "DateTime");
            util.AddField("CreatedTimeStamp", "DateTime");

            util.InitControls(this);
        }

        
        /// <summary>
        /// Builds the grid's group footers: a count on DocNo, plus a currency sum on the total
        /// column when that column is shown. The id joins the field names of the columns used, so
        /// the work is redone only when the total column's visibility changes. Example: with the
        /// total column visible the id is "DocNoNetTotalDR"; hiding it makes the id "DocNo", which
        /// differs from the stored id, so the summaries are cleared and only the count is added
        /// again.
        /// </summary>
        private void InitGroupSummary()
        {
            StringBuilder summaryId = new StringBuilder(40);

            summaryId.Append(colDocNo.FieldName);
            if (colTotalDR.Visible) summaryId.Append(colTotalDR.FieldName);
            string newSummaryId = summaryId.ToString();
            if (newSummaryId == myGroupSummaryId)
                return;
            else
                myGroupSummaryId = newSummaryId;

            gridViewMain.GroupSummary.Clear();
            
            // Clear() runs just before this, so summaries are never duplicated.
            gridViewMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, colDocNo.FieldName, null, Localizer.GetString(GridGroupSummaryItemStringId.Count, "{0}"));
            // The sum uses the currency format from the decimal settings, so group totals look
            // like the footer and cell values.
            if (colTotalDR.Visible) gridViewMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, colTotalDR.FieldName, null, Localizer.GetString(GridGroupSummaryItemStringId.Sum, myDecimalSetting.GetCurrencyFormatString(0)));
        }
        
        /// <summary>
        /// Opens FormJournalEntry in a ThreadForm. The constructor is chosen by the entry's runtime
        /// type, with the entry as its only argument. Every open, new, edit and temp-document path
        /// ends here.
        /// </summary>
        public static void StartEntryForm(JournalEntry journalEntry)
        {
            ThreadForm form = new ThreadForm(typeof(FormJournalEntry).AssemblyQualifiedName, new Type[] { journalEntry.GetType() }, new object[] { journalEntry });
            form.Show();
        }

        /// <summary>
        /// Module listener callback. BeginInvoke queues SetModuleFeature on this form's UI thread,
        /// so the grid columns are changed on the thread that owns them whatever thread raises the
        /// listener, and the listener does not wait for it.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Shows or hides the currency code and rate columns according to the multi-currency
        /// module, and hides them from the column chooser too when the module is off.
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController module = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            // The current positions of shown columns are stored before the columns are hidden.
            // The else branch restores whatever was stored last.
            if (!module.MultiCurrency.Enable)
            {
                // Positions are saved only when the column is shown. A second call while the
                // module stays off sees -1 and keeps the saved position. Example: code at 4 and
                // rate at 5 are saved; repeat calls leave 4 and 5 in place; turning the module on
                // puts the columns back at 4 and 5.
                if (colCurrencyCode.VisibleIndex >= 0)
                    myColCurrencyCodeVisibleIndex = colCurrencyCode.VisibleIndex;
                if (colCurrencyRate.VisibleIndex >= 0)
                    myColCurrencyRateVisibleIndex = colCurrencyRate.VisibleIndex;
                colCurrencyCode.VisibleIndex = -1;
                colCurrencyRate.VisibleIndex = -1;
            }
            else
            {
                colCurrencyCode.VisibleIndex = myColCurrencyCodeVisibleIndex;
                colCurrencyRate.VisibleIndex = myColCurrencyRateVisibleIndex;
            }

            colCurrencyCode.OptionsColumn.ShowInCustomizationForm = module.MultiCurrency.Enable;
            colCurrencyRate.OptionsColumn.ShowInCustomizationForm = module.MultiCurrency.Enable;

            // Null during the first call from the Load handler, because the layout object is
            // created after that call. Later module changes save the adjusted columns as the
            // default layout.
            if (myCustomizeGridLayout != null) myCustomizeGridLayout.SaveDefaultLayout();
        }    

        /// <summary>
        /// Reads the saved show-all flag and applies it. The script's initialize hook runs before
        /// ShowAll, so scripts can change the form before the grid is first filled.
        /// </summary>
        private void LoadCommandFormStartupState()
        {
            bool showAll = DBRegistry.Create(myDBSetting).GetBoolean(new JournalEntryCommandFormStartupID());
            // Setting Checked raises CheckedChanged when the value changes, which writes the same
            // value back through SaveCommandFormStartupState.
            chkEdtShowAtStartup.Checked = showAll;
            FormInitialize();
            myCommandFormController.ShowAll(showAll);
        }

        private void SaveCommandFormStartupState()
        {
            DBRegistry database = DBRegistry.Create(myDBSetting);
            JournalEntryCommandFormStartupID id = new JournalEntryCommandFormStartupID();
            id.NewValue = chkEdtShowAtStartup.Checked;
            database.SetValue(id);
        }

        /// <summary>
        /// Controller callback for the show-all link. The query runs only the first time the grid
        /// panel is shown with no data bound; after that, hiding and showing keeps the rows already
        /// loaded, and new data comes from the refresh button or UpdateDataSet.
        /// </summary>
        private void ShowAllRecords(bool show)
        {
            panelGrid.Visible = show;
            if (panelGrid.Visible && gridControlAll.DataSource == null)
            {
                SearchAll(false);
                // Binding happens after SearchAll, so Layout events during the query do not build
                // group summaries on an unbound grid.
                gridControlAll.DataSource = myJournalEntryCmd.DataTableAllMaster;
            }
        }

        /// <summary>
        /// Checks the new-entry right, then asks the command for a new entry. A null result opens
        /// no form; an AppException is shown as an error.
        /// </summary>
        private void NewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_NEW", this)) return;

            try
            {
                JournalEntry journalEntry = myJournalEntryCmd.AddNew();
                if (journalEntry != null) StartEntryForm(journalEntry);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Group summaries are rebuilt only once data is bound. InitGroupSummary's id check makes
        /// repeated layout events cheap.
        /// </summary>
        private void gridViewMain_Layout(object sender, EventArgs e)
        {
            if (gridControlAll.DataSource != null)
                InitGroupSummary();
        }

        /// <summary>
        /// Opens the find dialog modally with the shared command object; it is disposed when
        /// closed.
        /// </summary>
        private void Find()
        {
            using (FormJournalEntryFind form = new FormJournalEntryFind(myJournalEntryCmd))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Needs the edit right. When the printed-document policy is on and the entry's print count
        /// is above zero, it also needs the printed-edit right. A missing selection (key -1) stops
        /// here after GetSelectedDocKey has shown its message.
        /// </summary>
        private void EditDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_EDIT", this)) return;

            string docNo = "";
            long docKey = this.GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "JE", docKey) > 0)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.PrintedDocumentNoEdit))) return;
                    }
                }
                Edit(docKey);
            }
        }

        /// <summary>
        /// Only the view right is checked; printed status does not matter for viewing.
        /// </summary>
        private void ViewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_VIEW", this)) return;

            string docNo = "";
            long docKey = this.GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                View(docKey);
            }
        }

        /// <summary>
        /// The key is read before the right is checked, so a missing selection shows its message
        /// even to users without preview rights. The printed-document check works the same way as
        /// in EditDocument.
        /// </summary>
        private void PreviewDocument(bool useDefaultReport)
        {
            string docNo = "";
            long docKey = this.GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_DOC_REPORT_PREVIEW", this)) return;
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "JE", docKey) > 0)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.PrintedDocumentNoPreview))) return;
                    }
                }
                    JournalEntryReportCommand reportCmd = JournalEntryReportCommand.Create(myDBSetting);

                    // Both access-right codes in ReportInfo are the print and export codes, used
                    // later when the user prints or exports from the preview.
                    ReportInfo rptInfo = new ReportInfo(Localizer.GetString(JournalEntryString.JournalEntry, docNo), "GL_JE_DOC_REPORT_PRINT", "GL_JE_DOC_REPORT_EXPORT", "");
                    rptInfo.DocType = "JE";
                    rptInfo.DocKey = docKey;
                    rptInfo.UpdatePrintCountTableName = "JE";
                    // These checks run from inside the preview. Both read Tag, set below, as the
                    // script's event arguments.
                    rptInfo.CheckBeforePrintEvent += CheckBeforePrint;
                    rptInfo.CheckBeforeExportEvent += CheckBeforeExport;
                    rptInfo.EmailAndFaxInfo = JournalEntryReportCommand.GetEmailAndFaxInfo(docKey, myDBSetting);

                    BeforePreviewDocumentEventArgs e = new BeforePreviewDocumentEventArgs(rptInfo.EmailAndFaxInfo, rptInfo.DocKey, myDBSetting);
                    // The script may clear AllowPreview to cancel, or clear AllowPrint or
                    // AllowExport to block those actions later in the preview.
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });

                    rptInfo.Tag = e;
                    if (!e.AllowPreview) return;

                    ReportTool.PreviewReport("Journal Entry Document", reportCmd.GetReportDataSource(docKey), myDBSetting, 
                        useDefaultReport, false, BasicReportOption.Load("JournalEntryReportOption.setting"), rptInfo);
            }
        }

        /// <summary>
        /// Called by the preview before printing. The script's AllowPrint veto comes first, then
        /// the printed-document right applies when the policy is on and the print count is above
        /// zero. It returns false to stop printing.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            // The cast assumes Tag was set by PreviewDocument; it would throw for a ReportInfo
            // built without it.
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
            {
                return false;
            }
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "JE", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintedDocumentNoPrint))) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same two checks as CheckBeforePrint, using the export flag and the printed-export right.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
            {
                return false;
            }
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "JE", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.PrintedDocumentNoExport))) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Prints without a preview. It checks the same rights as PreviewDocument but attaches no
        /// check handlers and runs no script hook.
        /// </summary>
        private void PrintDocument(bool useDefaultReport)
        {
            string docNo = "";
            long docKey = this.GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_DOC_REPORT_PRINT", this)) return;
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "JE", docKey) > 0)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintedDocumentNoPrint))) return;
                    }
                }
                    JournalEntryReportCommand reportCmd = JournalEntryReportCommand.Create(myDBSetting);
                    ReportInfo rptInfo = new ReportInfo(Localizer.GetString(JournalEntryString.JournalEntry, docNo), "GL_JE_DOC_REPORT_PRINT", "GL_JE_DOC_REPORT_EXPORT", "");
                    rptInfo.DocType = "JE";
                    rptInfo.DocKey = docKey;
                    rptInfo.UpdatePrintCountTableName = "JE";
                    rptInfo.EmailAndFaxInfo = JournalEntryReportCommand.GetEmailAndFaxInfo(docKey, myDBSetting);

                    ReportTool.PrintReport("Journal Entry Document", reportCmd.GetReportDataSource(docKey), myDBSetting, 
                        useDefaultReport, BasicReportOption.Load("JournalEntryReportOption.setting"), rptInfo);
            }
        }

        /// <summary>
        /// Deletion goes through several gates in order: the delete right; the printed-delete right
        /// for a printed entry when the policy is on; no POS posting document tied to the entry;
        /// the entry's own CheckForDelete; and the user's confirmation. Any gate that fails returns
        /// without deleting.
        /// </summary>
        private void DeleteDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_DELETE", this)) return;

            string docNo = "";
            long docKey = this.GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "JE", docKey) > 0)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.PrintedDocumentNoDelete))) return;
                    }
                }
                string postingDocNo = POSHelper.GetPosPostingDocumentNo(myDBSetting, "JE", docKey);
                // A non-empty posting number means the entry came from POS posting. The message
                // names that number and nothing is deleted.
                if (postingDocNo.Length > 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(JournalEntryStringId.ErrorMessage_PostedFromPosPosting_GoPosPosting, postingDocNo));
                    return;
                }
                try
                {
                    // The entry is loaded only to run CheckForDelete, which throws AppException to
                    // block deletion. A null result means the entry is gone, and the method
                    // returns without a message.
                    JournalEntry je = myJournalEntryCmd.View(docKey);
                    if (je == null) return;
                    je.CheckForDelete();
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }
                if (AppMessage.ShowConfirmMessage(Localizer.GetString(JournalEntryStringId.ConfirmMessage_DeleteJournalEntry, docNo)))
                {
                    try
                    {
                        myJournalEntryCmd.Delete(docKey);
                        AppMessage.ShowMessage(Localizer.GetString(JournalEntryStringId.ShowMessage_DeleteSuccessfully));
                    }
                    catch (DBConcurrencyException)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(JournalEntryStringId.ErrorMessage_OperationAborted));
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the query again with the grid's current columns; the binding set up by
        /// ShowAllRecords is not changed here.
        /// </summary>
        private void RefreshGrid()
        {
            SearchAll(false);
        }

        private void GeneralPrint()
        {
            CommandCenter.PrintJournalVoucherListing();
        }

        private void DesignDocumentStyleReport()
        {
            ReportTool.DesignReport("Journal Entry Document", myDBSetting);
        }

        private void DesignListingStyleReport()
        {
            ReportTool.DesignReport("Journal Entry Listing", myDBSetting);
        }

        /// <summary>
        /// Loads the shared report option file, shows it for editing and saves it after the dialog
        /// returns. PreviewDocument and PrintDocument read the same file.
        /// </summary>
        private void ReportOption()
        {
            BasicReportOption option = BasicReportOption.Load("JournalEntryReportOption.setting");
            FormBasicReportOption.ShowReportOption(option);
            option.Save("JournalEntryReportOption.setting");
        }

        /// <summary>
        /// Returns the focused row's DocKey and puts its number in docNo, or returns -1. A negative
        /// row handle shows a "not selected" message; a handle with no data row returns -1
        /// silently. When the loaded columns lack DocNo, docNo becomes a label built from the key,
        /// e.g. key 42 gives "(Internal DocKey=42)".
        /// </summary>
        private long GetSelectedDocKey(ref string docNo)
        {
            if (gridViewMain.FocusedRowHandle >= 0)
            {
                DataRow dr = gridViewMain.GetDataRow(gridViewMain.FocusedRowHandle);
                if (dr != null)
                {
                    long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                    if (dr.Table.Columns.IndexOf("DocNo") >= 0)
                    {
                        docNo = dr["DocNo"].ToString();
                    }
                    else
                    {
                        docNo = "(Internal DocKey=" + docKey.ToString() + ")";
                    }
                    return docKey;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                AppMessage.ShowMessage(this, Localizer.GetString(JournalEntryStringId.ErrorMessage_RecordsNotSelected));
                return -1;
            }
        }

        /// <summary>
        /// Loads the entry read-only through the command. A null result means it no longer exists
        /// and a message is shown; an AppException is shown as an error.
        /// </summary>
        private void View(long docKey)
        {
            try
            {
                JournalEntry entry = myJournalEntryCmd.View(docKey);
                if (entry == null) 
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(JournalEntryStringId.ErrorMessage_RecordsNotExist));
                    return;
                }

                StartEntryForm(entry);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Loads the entry for editing, then CheckForEdit may throw AppException to refuse. The
        /// exception is caught below, so the entry form is never opened for a refused entry.
        /// </summary>
        private void Edit(long docKey)
        {
            try
            {
                JournalEntry entry = myJournalEntryCmd.Edit(docKey);
                if (entry == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(JournalEntryStringId.ErrorMessage_RecordsNotExist));
                    return;
                }

                entry.CheckForEdit();

                StartEntryForm(entry);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Deletes by key and returns true only when the delete succeeded, showing a success or
        /// error message either way.
        /// </summary>
        private bool Delete(long docKey)
        {
            bool result = false;
            try
            {
                myJournalEntryCmd.Delete(docKey);
                AppMessage.ShowMessage(Localizer.GetString(JournalEntryStringId.ShowMessage_DeleteSuccessfully));
                result = true;
            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(JournalEntryStringId.ErrorMessage_OperationAborted));
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Queries the header list with the columns the grid needs. The query includes year data
        /// only when the Year or YearMonth column is visible, checked across all columns.
        /// </summary>
        private void SearchAll(bool allColumns)
        {
            bool includeYear = false;
            foreach (GridColumn col in gridViewMain.Columns)
            {
                if (col.FieldName == "Year" || col.FieldName == "YearMonth")
                {
                    if (col.VisibleIndex > -1) { includeYear = true; break; }
                }
            }

            // DocKey is passed in the first array. Delete, Year and YearMonth are passed in the
            // second, and the year need is given separately through includeYear. With allColumns
            // false the list comes from the grid view's columns.
            string columns = ColumnViewUtils.BuildSQLColumnListFromColumnView(gridViewMain.Columns.View, "", allColumns, new string[] { "DocKey" }, new string[] { "Delete", "Year", "YearMonth" });
            try
            {
                myJournalEntryCmd.InquireAllMaster(columns, includeYear);
            }
            catch (AppException ex)
            {
                // A failed query shows its message, but the load-data hook below still runs with
                // whatever DataTableAllMaster holds.
                AppMessage.ShowErrorMessage(ex.Message);
            }
            FormLoadDataEventArgs e = new FormLoadDataEventArgs(this, myJournalEntryCmd.DataTableAllMaster);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { e.GetType() }, new object[] { e });
        }

        

        /// <summary>
        /// Callback given to CustomizeGridLayout; it queries again with allColumns set to true.
        /// </summary>
        private void ReloadAllColumns(object sender, System.EventArgs e)
        {
            SearchAll(true);
        }

        private void chkEdtShowAtStartup_CheckedChanged(object sender, System.EventArgs e)
        {
            SaveCommandFormStartupState();
        }

        /// <summary>
        /// Formats the Cancelled column: "T" shows the localized cancelled text, any other non-null
        /// value shows blank, and null is left unchanged.
        /// </summary>
        private void repositoryItemTextEdit1_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            if (e.Value == null) return;
            if (e.Value.ToString() == "T")
                e.Value = Localizer.GetString(JournalEntryCmdStringId.Cancelled);
            else
                e.Value = "";
        }

        /// <summary>
        /// Order matters. User-defined fields are added and the grid is initialized so all columns
        /// exist; the currency column positions are saved before SetModuleFeature can hide them;
        /// the layout object is created; the module listener is registered; and the startup state,
        /// which may load data, comes last.
        /// </summary>
        private void FormItemCmd_Load(object sender, EventArgs e)
        {
            new UDFUtil(myDBSetting).SetupReadOnlyGrid(this.gridViewMain, "JE", false);
            this.gridControlAll.ForceInitialize();

            myColCurrencyCodeVisibleIndex = colCurrencyCode.VisibleIndex;
            myColCurrencyRateVisibleIndex = colCurrencyRate.VisibleIndex;
            SetModuleFeature();

            myCustomizeGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gridViewMain, ReloadAllColumns);

            myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
            
            InitFormControls();
            LoadCommandFormStartupState();
        }

        /// <summary>
        /// Unbinds the grid, then removes the dataset listener, the module listener and the
        /// controller in turn, with null checks so each is undone only once. The script's closed
        /// hook runs last, so its Command is already null.
        /// </summary>
        private void FormJournalEntryCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            gridControlAll.DataSource = null;
            myJournalEntryCmd = null;
            if (myUpdateDataSetDelegate != null)
            {
                JournalEntryCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
            if (myModuleDelegate != null)
            {
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                myModuleDelegate = null;
            }
            if (myCommandFormController != null)
            {
                myCommandFormController.Cleanup();
                myCommandFormController = null;
            }

            FormClosedEventArgs args = new FormClosedEventArgs(this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Runs the script's initialize hook; it is called from LoadCommandFormStartupState before
        /// the grid is filled.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Draws the group panel text through the shared general-ledger grid helper.
        /// </summary>
        private void gridViewMain_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CommonAccounting.CommonGridViewHelper.DrawGLGroupPanelString(sender, e, myDBSetting, true);
        }

        /// <summary>
        /// Static entry point that needs no open list form. It checks the view right, uses a new
        /// command object and opens the entry in its own window.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("GL_JE_VIEW", true)) return;

            try
            {
                JournalEntry entry = JournalEntryCommand.Create(dbSetting).View(docKey);
                if (entry == null)
                {
                    AppMessage.ShowMessage(Localizer.GetString(JournalEntryStringId.ErrorMessage_RecordsNotExist));
                    return;
                }

                StartEntryForm(entry);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Static version of NewDocument: a new command object, the new-entry right check, and the
        /// entry form opened only when AddNew returns an entry.
        /// </summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("GL_JE_NEW", true)) return;

            try
            {
                JournalEntry journalEntry = JournalEntryCommand.Create(dbSetting).AddNew();
                if (journalEntry != null) StartEntryForm(journalEntry);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Opens an entry rebuilt from a temporary document by key. Unlike the other static entry
        /// points, this code checks no access right.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            try
            {
                JournalEntry journalEntry = JournalEntryCommand.Create(dbSetting).LoadFromTempDocument(docKey);
                if (journalEntry == null)
                {
                    AppMessage.ShowMessage(Localizer.GetString(JournalEntryStringId.ErrorMessage_RecordsNotExist));
                    return;
                }

                StartEntryForm(journalEntry);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Update the dataset when it is saved
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            // Nothing happens until the grid is bound to a table with a primary key, because
            // Rows.Find below needs that key.
            DataTable table = (DataTable)gridControlAll.DataSource;
            if (table == null || table.PrimaryKey.Length == 0) return;

            DataTable masterTable = ds.Tables["Master"];
            // Only the first row of the "Master" table is read; its DocKey identifies the grid row
            // to change.
            long docKey = CYDETOR.Data.Convert.ToInt64(masterTable.Rows[0]["DocKey"]);
            DataRow row = table.Rows.Find(docKey);
            if (action == AsyncDataSetUpdateAction.Update)
            {
                // A saved entry not yet in the grid gets a new detached row, which is added after
                // its values are filled.
                if (row == null)
                {
                    row = table.NewRow();
                }
                // Copies only the columns found by name in both tables. Example: a grid table
                // holding DocKey, DocNo and Description takes just those three from the saved
                // master row; master columns the grid lacks are ignored.
                foreach (DataColumn col in row.Table.Columns)
                {
                    int idx = masterTable.Columns.IndexOf(col.ColumnName);
                    if (idx >= 0) row[col] = masterTable.Rows[0][idx];
                }
                row.EndEdit();
                if (row.RowState == DataRowState.Detached) table.Rows.Add(row);

                // Moves the focus to the saved entry by scanning visible rows for its DocKey, so
                // the row just edited or added stays selected.
                for (int i = 0; i < gridViewMain.RowCount; i++)
                {
                    DataRow gridRow = gridViewMain.GetDataRow(i);
                    if (gridRow != null && CYDETOR.Data.Convert.ToInt64(gridRow["DocKey"]) == docKey)
                    {
                        gridViewMain.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else
            {
                // Any action other than Update removes the row. AcceptChanges then commits the
                // deletion, so the row does not stay in the table as a pending deleted row.
                if (row != null) row.Delete();
                table.AcceptChanges();
            }
        }
    }
}
