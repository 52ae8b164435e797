/*
 * Drives the supplier consignment list window: it loads consignment master rows into a grid,
 * routes new, edit, view, delete, find, preview, print and report-design commands through a
 * DocumentCommandFormController, and opens entry windows for the chosen document. The constructor
 * builds the command, report, script and access-right objects, registers UpdateDataSet so that
 * saved or deleted documents are merged into the grid table, and wires the controller. The Load
 * handler then restores the show-at-startup choice and runs the script's OnFormInitialize before
 * asking the controller to show or hide the grid. Most document commands check an access right and
 * resolve the focused grid row's DocKey. When printed-document rights are enabled and the document
 * has been printed before, they also demand an extra right. Closing the form unregisters the
 * update delegate, cleans up the controller and runs the script's OnFormClosed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraBars;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.CommonForms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.Application;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Data;
using CYDETOR.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.ActivityStream;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    [SingleInstanceThreadForm]
    public partial class FormSupplierConsignmentCmd : DevExpress.XtraEditors.XtraForm
    {
        #region Private Member Variables
        /// <summary>
        /// Shared by grid loading, the instance document commands and FormEventArgs.Command; it is
        /// set to null in FormClosed, so script code run at close sees a null Command.
        /// </summary>
        private SupplierConsignmentCommand myConsignmentCmd = null;
        /// <summary>
        /// Supplies the report data source for a single DocKey and the report options used when
        /// previewing and printing a document.
        /// </summary>
        private SupplierConsignmentListingReport mySupplierConsignmentListingReport = null;
        /// <summary>
        /// Kept so the same delegate instance can be removed from
        /// SupplierConsignmentCommand.DataSetUpdate on close; null means it is not, or no longer,
        /// registered.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDelegate = null;
        private DBSetting myDBSetting;
        /// <summary>
        /// Set once ReloadAllColumns has run and never cleared, so every later SearchAll from
        /// RefreshGrid or ShowAllRecords asks for all columns.
        /// </summary>
        private bool myLoadAllColumns = false;

        /// <summary>
        /// Created for the name SupplierConsignmentCommandForm; the form calls its
        /// BeforePreviewDocument, OnFormLoadData, OnFormInitialize and OnFormClosed methods, each
        /// with the matching event arguments.
        /// </summary>
        private ScriptObject myScriptObject = null;
        /// <summary>
        /// Maps bar commands, links and buttons to this form's private command methods; built in
        /// InitCommandFormController and released in FormClosed.
        /// </summary>
        private DocumentCommandFormController myCommandFormController;

        //For AccessRight
        protected UserAuthentication myUserAuthentication = null;
        protected FilterByAgentHelper myFilterByAgentHelper = null;

        #endregion

        #region Public Classes and Methods
        /// <summary>
        /// Base argument type handed to script hooks. Each property reads the form's field at the
        /// moment it is read rather than a value captured at construction, so values such as
        /// Command can differ between hooks.
        /// </summary>
        public class FormEventArgs
        {
            private FormSupplierConsignmentCmd myForm;

            public FormEventArgs(FormSupplierConsignmentCmd form)
            {
                this.myForm = form;
            }

            public SupplierConsignmentCommand Command
            {
                get { return this.myForm.myConsignmentCmd; }
            }

            public BarManager BarManager
            {
                get { return this.myForm.barManager1; }
            }

            public PanelControl PanelAction
            {
                get { return this.myForm.panelCmd; }
            }

            public PanelControl PanelGrid
            {
                get { return this.myForm.panelGrid; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return this.myForm.supplierConsignmentGrid.GridControl; }
            }

            public FormSupplierConsignmentCmd Form
            {
                get { return this.myForm; }
            }

            public DBSetting DBSetting
            {
                get { return this.myForm.myDBSetting; }
            }
        }

        /// <summary>
        /// Passed to OnFormInitialize during Load, after the show-at-startup box is set but before
        /// the controller shows or hides the grid.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormSupplierConsignmentCmd form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to OnFormClosed after the grid has been unbound and the command, update delegate
        /// and controller have been cleared.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormSupplierConsignmentCmd form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to OnFormLoadData after each SearchAll with the command's DataTableAllMaster,
        /// which still holds whatever the command had before if the inquiry raised an AppException.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormSupplierConsignmentCmd form, DataTable gridDataTable)
                : base(form)
            {
                this.myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable
            {
                get { return this.myGridDataTable; }
            }
        }

        /// <summary>
        /// Order matters: InitializeComponent must create the controls before the grid, report
        /// buttons and controller are configured, and myDBSetting must be set before the command,
        /// report and controller are created from it.
        /// </summary>
        public FormSupplierConsignmentCmd(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.myScriptObject = ScriptManager.CreateObject(dbSetting, "SupplierConsignmentCommandForm");

            this.myDBSetting = dbSetting;

            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            this.myFilterByAgentHelper = new FilterByAgentHelper(dbSetting);

            this.myConsignmentCmd = SupplierConsignmentCommand.Create(this.myDBSetting);

            this.mySupplierConsignmentListingReport = SupplierConsignmentListingReport.Create(this.myDBSetting);

            // From here on, DataSetUpdate calls for this DBSetting reach UpdateDataSet even before
            // the grid has a data source; UpdateDataSet returns early in that case.
            SupplierConsignmentCommand.DataSetUpdate.Add(this.myDBSetting, myUpdateDelegate = new AsyncDataSetUpdateDelegate(this.UpdateDataSet));

            this.supplierConsignmentGrid.Initialize(dbSetting);

            // Both buttons use the same report type name that PreviewDocument, PrintDocument and
            // DesignDocumentStyleReport pass to ReportTool.
            this.previewButton.ReportType = "Supplier Consignment Document";
            this.previewButton.SetDBSetting(this.myDBSetting);
            this.printButton.ReportType = "Supplier Consignment Document";
            this.printButton.SetDBSetting(this.myDBSetting);

            this.InitCommandFormController(this.barManager1);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Consignment2.htm");

            // Records the opening of this list window under the SG type code, the same code
            // PreviewDocument and PrintDocument set as the report DocType, with both keys zero.
            Activity.Log(myDBSetting, "SG", 0, 0, Localizer.GetString(SupplierConsignmentString.OpenedSupplierConsignmentListWindow, myUserAuthentication.LoginUserID), "");
        }
        #endregion

        #region Form Utility Method
        /// <summary>
        /// Hands each command to the controller as a delegate and registers the controls that
        /// trigger them; the links and buttons get no Click handlers in this form's own code, so
        /// the controller's wiring is their only route to these methods.
        /// </summary>
        private void InitCommandFormController(BarManager barManager)
        {
            myCommandFormController = new DocumentCommandFormController(this.myDBSetting, this, barManager, true);

            myCommandFormController.NewDocumentEvent = new MethodInvoker(this.NewDocument);
            myCommandFormController.EditDocumentEvent = new MethodInvoker(this.EditDocument);
            myCommandFormController.ViewDocumentEvent = new MethodInvoker(this.ViewDocument);
            myCommandFormController.DeleteDocumentEvent = new MethodInvoker(this.DeleteDocument);
            myCommandFormController.PreviewWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(this.PreviewDocument);
            myCommandFormController.PrintWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(this.PrintDocument);
            myCommandFormController.FindEvent = new MethodInvoker(this.Find);
            myCommandFormController.GeneralPrintEvent = new MethodInvoker(this.GeneralPrint);
            myCommandFormController.RefreshGridEvent = new MethodInvoker(this.RefreshGrid);
            myCommandFormController.ShowAllRecordsEvent = new ShowAllRecordsDelegate(this.ShowAllRecords);
            myCommandFormController.DesignDocumentStyleReportEvent = new MethodInvoker(this.DesignDocumentStyleReport);
            myCommandFormController.DesignListingStyleReportEvent = new MethodInvoker(this.DesignDocumentListingStyleReport);
            myCommandFormController.DesignDetailListingReportEvent = new MethodInvoker(this.DesignDetailListingReport);
            myCommandFormController.ReportOptionEvent = new MethodInvoker(this.ReportOption);

            myCommandFormController.SetNewControl(this.lblNew);
            myCommandFormController.SetFindControl(this.lblFind);
            myCommandFormController.SetPrintControl(this.lblPrint);
            myCommandFormController.SetShowAllControl(this.lblShowAll);
            myCommandFormController.SetMainGridView(this.supplierConsignmentGrid.GridView);
            myCommandFormController.SetEditDocumentControl(this.sbtnEdit);
            myCommandFormController.SetViewDocumentControl(this.sbtnView);
            myCommandFormController.SetDeleteDocumentControl(this.sbtnDel);
            myCommandFormController.SetPreviewWithDefaultReportControl(this.previewButton);
            myCommandFormController.SetPrintWithDefaultReportControl(this.printButton);
            myCommandFormController.SetRefreshGridControl(this.sbtnRefresh);


            CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { lblNew, lblFind, lblPrint, lblShowAll });
        }

        
        #endregion

        /// <summary>
        /// Opens FormSupplierConsignmentEntry through ThreadForm by its assembly-qualified name,
        /// choosing the constructor by the runtime types of the consignment and DBSetting; every
        /// caller here checks the consignment for null first, since GetType on null would throw.
        /// </summary>
        public static void StartEntryForm(SupplierConsignment consignment, DBSetting dbSetting)
        {
            (new ThreadForm(typeof(FormSupplierConsignmentEntry).AssemblyQualifiedName, new Type[] { consignment.GetType(), dbSetting.GetType() }, new object[] { consignment, dbSetting })).Show();
        }

        /// <summary>
        /// Static entry point usable without an open list window: checks the view right, loads the
        /// document by key and opens it, with a null owner for messages. A null result means no
        /// such record; an AppException is shown as an error instead of propagating.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_CSGN_VIEW", true))
                return;

            try
            {
                SupplierConsignment consignment = SupplierConsignmentCommand.Create(dbSetting).View(docKey);
                if (consignment == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(SupplierConsignmentStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(consignment, dbSetting);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Static counterpart for a new record; a null from AddNew opens nothing and shows no
        /// message.
        /// </summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_CSGN_NEW", true))
                return;

            try
            {
                SupplierConsignment consignment = SupplierConsignmentCommand.Create(dbSetting).AddNew();

                if (consignment != null)
                {
                    StartEntryForm(consignment, dbSetting);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Reopens a document kept as a temp document by its key; a null result shows the
        /// record-does-not-exist message and an AppException shows its text.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            try
            {
                SupplierConsignment consignment = SupplierConsignmentCommand.Create(dbSetting).LoadFromTempDocument(docKey);
                if (consignment == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(SupplierConsignmentStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(consignment, dbSetting);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Persists the checkbox state in the database registry under the supplier consignment
        /// startup ID; FormItemCmd_Load reads the same ID to decide whether the grid is shown when
        /// the window opens.
        /// </summary>
        private void SaveCommandFormStartupState()
        {
            DBRegistry registry = DBRegistry.Create(this.myDBSetting);
            RegistryID.CommandFormStartupID.SupplierConsignmentCommandFormStartupID id = new CYDETOR.TelroNex.RegistryID.CommandFormStartupID.SupplierConsignmentCommandFormStartupID();
            id.NewValue = chkEdtShowAtStartup.Checked;
            registry.SetValue(id);
        }

        #region Command Bar Event
        /// <summary>
        /// Instance version of the static NewDocument: it passes the form as owner for the access
        /// prompt and messages and reuses this form's command object.
        /// </summary>
        private void NewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_NEW", this))
                return;

            try
            {
                SupplierConsignment item = myConsignmentCmd.AddNew();
                if (item != null)
                {
                    StartEntryForm(item, myDBSetting);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// The general edit right is checked before any row is resolved. When the printed-document
        /// option is on and the print count read for SupplierCSGN is above zero, the printed-edit
        /// right is also needed; a document printed once needs INV_PURCHASE_CSGN_PRINTED_EDIT, one
        /// never printed does not.
        /// </summary>
        private void EditDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_EDIT", this))
                return;

            string docNo = "";

            // A key of -1 means no usable row was focused, and nothing further happens.
            long docKey = this.GetSelectedDocKey(ref docNo);

            if (docKey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    DocumentHelper.GetDocumentPrintCount(myDBSetting, "SupplierCSGN", docKey) > 0 &&
                    !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.OpenedDocument)))
                    return;

                this.Edit(docKey);
            }
        }

        private void ViewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_VIEW", this))
                return;

            string docNo = "";

            long docKey = this.GetSelectedDocKey(ref docNo);

            if (docKey > -1)
            {
                this.View(docKey);
            }
        }

        /// <summary>
        /// Same right order as EditDocument, followed by a confirmation showing the document number
        /// taken from the focused row's DocNo column.
        /// </summary>
        private void DeleteDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_DELETE", this))
                return;

            string docNo = "";

            long docKey = this.GetSelectedDocKey(ref docNo);

            if (docKey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    DocumentHelper.GetDocumentPrintCount(myDBSetting, "SupplierCSGN", docKey) > 0 &&
                    !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.DeletedDocument)))
                    return;

                if (AppMessage.ShowConfirmMessage(Localizer.GetString(SupplierConsignmentStringId.ConfirmMessage_DeleteConsignment, docNo)))
                {
                    // The grid table is not touched here; the grid changes only when UpdateDataSet
                    // receives a delete action.
                    this.Delete(docKey);
                }
            }
        }

        /// <summary>
        /// Unlike Edit and Delete, the row is resolved before the preview right is checked, so with
        /// no selection the user sees the no-selection message rather than an access prompt.
        /// </summary>
        private void PreviewDocument(bool useDefaultReport)
        {
            string docNo = "";

            long docKey = this.GetSelectedDocKey(ref docNo);

            if (docKey > -1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_DOC_REPORT_PREVIEW", this))
                    return;

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    DocumentHelper.GetDocumentPrintCount(myDBSetting, "SupplierCSGN", docKey) > 0 &&
                    !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.OpenedDocument)))
                    return;

                // The print and export right IDs travel with the ReportInfo, and
                // UpdatePrintCountTableName uses the same SupplierCSGN name that the
                // printed-document checks pass to GetDocumentPrintCount.
                ReportInfo preInfo = new ReportInfo(Localizer.GetString(SupplierConsignmentString.SupplierConsignment, docNo), "INV_PURCHASE_CSGN_DOC_REPORT_PRINT", "INV_PURCHASE_CSGN_DOC_REPORT_EXPORT", "");
                preInfo.DocType = "SG";
                preInfo.DocKey = docKey;
                preInfo.UpdatePrintCountTableName = "SupplierCSGN";
                // These handlers run later, when print or export is chosen from the preview, and
                // read the script's decision from Tag, so Tag must be set before the preview
                // opens.
                preInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                preInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                BeforePreviewDocumentEventArgs eventArgs = new BeforePreviewDocumentEventArgs(preInfo.EmailAndFaxInfo, preInfo.DocKey, myDBSetting);
                // The script may clear AllowPreview, AllowPrint or AllowExport on these arguments;
                // AllowPreview is read right away, the other two by CheckBeforePrint and
                // CheckBeforeExport.
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });

                preInfo.Tag = eventArgs;

                if (eventArgs.AllowPreview)
                {
                    //Preview Document
                    ReportTool.PreviewReport("Supplier Consignment Document", mySupplierConsignmentListingReport.GetReportDataSource(docKey), myDBSetting, useDefaultReport, false, this.mySupplierConsignmentListingReport.ReportOption, preInfo);
                }
            }
        }

        /// <summary>
        /// Returns false to block printing from the preview when the BeforePreviewDocument script
        /// denied it, or when an already printed document needs the printed-print right the user
        /// lacks. It casts Tag directly, so it relies on Tag holding the
        /// BeforePreviewDocumentEventArgs that PreviewDocument stored.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                DocumentHelper.GetDocumentPrintCount(myDBSetting, "SupplierCSGN", reportInfo.DocKey) > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintedDocument)))
                return false;

            return true;
        }

        /// <summary>
        /// Export counterpart of CheckBeforePrint, using AllowExport and the printed-export right.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                DocumentHelper.GetDocumentPrintCount(myDBSetting, "SupplierCSGN", reportInfo.DocKey) > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.ExportedDocument)))
                return false;

            return true;
        }
        
        /// <summary>
        /// Prints straight away without running BeforePreviewDocument or attaching the Tag-based
        /// checks; rights are checked here instead, first the print right and then, for documents
        /// already printed, the printed-print right.
        /// </summary>
        private void PrintDocument(bool useDefaultReport)
        {
            string docNo = "";

            long docKey = this.GetSelectedDocKey(ref docNo);

            if (docKey > -1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_DOC_REPORT_PRINT", this))
                    return;

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    DocumentHelper.GetDocumentPrintCount(myDBSetting, "SupplierCSGN", docKey) > 0 &&
                    !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintedDocument)))
                    return;

                ReportInfo preInfo = new ReportInfo(Localizer.GetString(SupplierConsignmentString.SupplierConsignment, docNo), "INV_PURCHASE_CSGN_DOC_REPORT_PRINT", "INV_PURCHASE_CSGN_DOC_REPORT_EXPORT", "");
                preInfo.DocType = "SG";
                preInfo.DocKey = docKey;
                preInfo.UpdatePrintCountTableName = "SupplierCSGN";

                ReportTool.PrintReport("Supplier Consignment Document", mySupplierConsignmentListingReport.GetReportDataSource(docKey), myDBSetting, useDefaultReport, this.mySupplierConsignmentListingReport.ReportOption, preInfo);
            }
        }

        /// <summary>
        /// The find dialog works on this form's command object and is disposed by the using block
        /// once it closes.
        /// </summary>
        private void Find()
        {
            using (FormSupplierConsignmentFind formFind = new FormSupplierConsignmentFind(myConsignmentCmd))
            {
                formFind.ShowDialog(this);
            }
        }

        /// <summary>
        /// Asks which listing to print: index 0 prints the batch listing and 1 the detail listing
        /// through CommandCenter; any other index prints nothing.
        /// </summary>
        private void GeneralPrint()
        {
            int reportTypeIndex = FormSelectListingReportType.SelectListingReportType
            (
                new string[]
                {
                    Localizer.GetString(SupplierConsignmentStringId.Code_Batch_PrintSupplierConsignmentListing), 
                    Localizer.GetString(SupplierConsignmentStringId.Code_PrintSupplierConsignmentDetailListing)
                }
            );

            if (reportTypeIndex == 0)
            {
                CommandCenter.PrintSupplierConsignmentListing();
            }
            else if (reportTypeIndex == 1)
            {
                CommandCenter.PrintSupplierConsignmentDetailListing();
            }
        }

        /// <summary>
        /// The grid is loaded lazily: the first time it is shown with no data source, SearchAll
        /// fills DataTableAllMaster and the grid binds to it. Hiding and showing it again keeps the
        /// bound table and runs no query.
        /// </summary>
        private void ShowAllRecords(bool show)
        {
            panelGrid.Visible = show;

            if (panelGrid.Visible && this.supplierConsignmentGrid.DataSource == null)
            {
                this.SearchAll(this.myLoadAllColumns);
                this.supplierConsignmentGrid.DataSource = myConsignmentCmd.DataTableAllMaster;
            }
        }

        /// <summary>
        /// Re-runs the inquiry and OnFormLoadData without rebinding the grid, honoring the
        /// all-columns flag.
        /// </summary>
        private void RefreshGrid()
        {
            this.SearchAll(this.myLoadAllColumns);
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Merges a saved or deleted document into the bound grid table without a full reload.
        /// Rows.Find needs the table to have a primary key and looks the row up by the DocKey of
        /// the first Master row in the incoming DataSet; with no bound table or no key it does
        /// nothing.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable masterGrid = (DataTable)this.supplierConsignmentGrid.DataSource;
            if (masterGrid == null || masterGrid.PrimaryKey.Length == 0)
                return;

            DataTable masterData = ds.Tables["Master"];
            long docKey = CYDETOR.Data.Convert.ToInt64(masterData.Rows[0]["DocKey"]);
            DataRow gridRow = masterGrid.Rows.Find(docKey);

            // For an update, an existing row is overwritten and a missing one is created; only
            // columns whose names exist in both tables are copied, so grid columns absent from the
            // incoming master keep their old values or defaults.
            if (action == AsyncDataSetUpdateAction.Update)
            {
                if (gridRow == null)
                {
                    gridRow = masterGrid.NewRow();
                }
                foreach (DataColumn gridCol in gridRow.Table.Columns)
                {
                    int index = masterData.Columns.IndexOf(gridCol.ColumnName);
                    if (index >= 0)
                    {
                        gridRow[gridCol] = masterData.Rows[0][index];
                    }
                }
                // A row from NewRow stays Detached until added, so this state check is what tells
                // a new document from an existing one.
                gridRow.EndEdit();
                if (gridRow.RowState == DataRowState.Detached)
                {
                    masterGrid.Rows.Add(gridRow);
                }

                // Walks the view's row handles in display order to focus the changed document; if
                // sorting or filtering hides it, the focus stays where it was.
                for (int i = 0; i < this.supplierConsignmentGrid.GridView.RowCount; i++)
                {
                    DataRow row = this.supplierConsignmentGrid.GridView.GetDataRow(i);
                    if (row != null && CYDETOR.Data.Convert.ToInt64(row["DocKey"]) == docKey)
                    {
                        this.supplierConsignmentGrid.GridView.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else
            {
                // Any other action removes the row if present, and AcceptChanges drops the deleted
                // row from the table at once; it also commits any pending changes on other rows.
                if (gridRow != null)
                {
                    gridRow.Delete();
                }
                masterGrid.AcceptChanges();
            }
        }

        /// <summary>
        /// Returns the DocKey of the focused row, or -1. A negative FocusedRowHandle shows the
        /// no-selection message, while a non-negative handle with no DataRow returns -1 silently.
        /// docNo is written only when the caller passes a non-null string.
        /// </summary>
        private long GetSelectedDocKey(ref string docNo)
        {
            if (this.supplierConsignmentGrid.GridView.FocusedRowHandle >= 0)
            {
                DataRow row = this.supplierConsignmentGrid.GetFocusedDataRow();

                if (row != null)
                {
                    if (docNo != null)
                        docNo = row["DocNo"].ToString();
                    return CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                }

                return -1;
            }
            else
            {
                AppMessage.ShowMessage(this, Localizer.GetString(SupplierConsignmentStringId.ErrorMessage_RecordDoesNotSelected));
                return -1;
            }
        }

        /// <summary>
        /// View and Edit differ only in the command call; both show the record-does-not-exist
        /// message for a null result and the AppException text on failure.
        /// </summary>
        private void View(long docKey)
        {
            try
            {
                SupplierConsignment item = myConsignmentCmd.View(docKey);
                if (item == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(SupplierConsignmentStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    FormSupplierConsignmentCmd.StartEntryForm(item, myDBSetting);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void Edit(long docKey)
        {
            try
            {
                SupplierConsignment item = myConsignmentCmd.Edit(docKey);
                if (item == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(SupplierConsignmentStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    FormSupplierConsignmentCmd.StartEntryForm(item, myDBSetting);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when the command's Delete completes; a DBConcurrencyException gets the
        /// generic operation-aborted message instead of its own text.
        /// </summary>
        private bool Delete(long docKey)
        {
            bool result = false;

            try
            {
                myConsignmentCmd.Delete(docKey);
                AppMessage.ShowMessage(Localizer.GetString(SupplierConsignmentStringId.ShowMessage_Delete1Record));
                result = true;
            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(SupplierConsignmentStringId.ErrorMessage_OperationAborted));
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            return result;
        }
        
        /// <summary>
        /// Builds the column list from the grid and asks the command to fill DataTableAllMaster.
        /// hasYearCol becomes true only when a Year or YearMonth column exists and is visible; for
        /// example, a hidden YearMonth column leaves it false.
        /// </summary>
        private void SearchAll(bool allColumns)
        {
            bool hasYearCol = false;
            foreach (GridColumn col in supplierConsignmentGrid.GridView.Columns)
            {
                if (col.FieldName == "Year" || col.FieldName == "YearMonth")
                {
                    if (col.VisibleIndex > -1)
                    {
                        hasYearCol = true;
                        break;
                    }
                }
            }
            string allColNames = supplierConsignmentGrid.BuildSQLColumnList(allColumns, ExcludeNoColNames.Exclude3ColNames);

            try
            {
                // An AppException is shown but not rethrown, so OnFormLoadData still runs
                // afterwards.
                myConsignmentCmd.InquireAllMaster(allColNames, hasYearCol);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }

            FormLoadDataEventArgs eventArgs = new FormLoadDataEventArgs(this, myConsignmentCmd.DataTableAllMaster);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }

        private void DesignDocumentStyleReport()
        {
            ReportTool.DesignReport("Supplier Consignment Document", myDBSetting);
        }

        /// <summary>
        /// The options are saved after the dialog closes, whatever the user did in it.
        /// </summary>
        private void ReportOption()
        {
            FormBasicReportOption.ShowReportOption(this.myConsignmentCmd.ReportOption);
            myConsignmentCmd.SaveReportOption();
        }

        private void DesignDocumentListingStyleReport()
        {
            ReportTool.DesignReport("Supplier Consignment Listing", myDBSetting);
        }

        private void DesignDetailListingReport()
        {
            ReportTool.DesignReport("Supplier Consignment Detail Listing", myDBSetting);
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// Raised by the grid; from now on the all-columns flag stays on for the life of the form.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;

            this.SearchAll(true);
        }

        #endregion

        #region Form Event Handler
        /// <summary>
        /// The same registry value sets the checkbox and, through ShowAll, decides whether the grid
        /// is shown and therefore loaded on opening.
        /// </summary>
        private void FormItemCmd_Load(object sender, EventArgs e)
        {
            bool showAll = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.CommandFormStartupID.SupplierConsignmentCommandFormStartupID());
            
            this.chkEdtShowAtStartup.Checked = showAll;
            this.chkEdtShowAtStartup.CheckedChanged +=new EventHandler(chkEdtShowAtStartup_CheckedChanged);

            this.FormInitialize();

            this.myCommandFormController.ShowAll(showAll);
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs eventArgs = new FormInitializeEventArgs(this);
            // Runs before the controller shows the grid, so script changes to controls are in
            // place before the first load.
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }

        private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            this.SaveCommandFormStartupState();
        }

        /// <summary>
        /// Formats a flag value for display: the string T becomes the localized Cancelled text, any
        /// other non-null value shows as empty, and null is left unchanged.
        /// </summary>
        private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
                return;
            if (e.Value.ToString() == "T")
                e.Value = Localizer.GetString(SupplierConsignmentStringId.Cancelled);
            else
                e.Value = "";
        }

        /// <summary>
        /// Teardown order: the grid is unbound and the command dropped first, then the update
        /// delegate is removed so UpdateDataSet is no longer called for this form, then the
        /// controller is cleaned up, and last OnFormClosed runs with arguments whose Command is now
        /// null.
        /// </summary>
        private void FormSupplierConsignmentCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            this.supplierConsignmentGrid.DataSource = null;
            this.myConsignmentCmd = null;
            
            if (myUpdateDelegate != null)
            {
                SupplierConsignmentCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDelegate);
                myUpdateDelegate = null;
            }

            if (myCommandFormController != null)
            {
                myCommandFormController.Cleanup();

                myCommandFormController = null;
            }

            FormEventArgs eventArgs = new FormClosedEventArgs(this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }
        
        #endregion
    }
}
