/*
 * Lists cancel sales order documents in a grid and runs the new, edit, view, delete, print,
 * preview, find and report-design commands for them. The constructor wires these commands to a
 * document command controller, which binds them to the form's links, buttons and menu. Row
 * commands read the focused grid row to get a DocKey, check access rights, and then open an entry
 * form on its own thread or hand the document to the report tool. The grid's DataTable is loaded
 * lazily by SetupDataSource and kept in step by UpdateDataSet, which the constructor registers as
 * a listener on CancelSOCommand.DataSetUpdate and FormClosed removes. Script hooks run at
 * initialize, after each data load, before a preview and on close.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Text;
	using System.Windows.Forms;
	using DevExpress.Data;
	using DevExpress.Utils;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;
	using CYDETOR.Data;
	using CYDETOR.TelroNex.Authentication;
	using DocControllerForm = CYDETOR.TelroNex.Controller.DocumentCommandFormController;
    using CYDETOR.Application;
    using CYDETOR.Localization;
	using CYDETOR.TelroNex.Controls;
    using System.Reflection;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.TelroNex.ActivityStream;
    using CYDETOR.TelroNex.Data;

    [SingleInstanceThreadForm]
    public partial class FormCancelSOCmd : XtraForm
	{
        /// <summary>
        /// Provides basic data and utility for form CancelSOCmd.
        /// </summary>
        public class FormEventArgs
        {
            /// <summary>
            /// The form whose members every property below reads on each access, so script code
            /// always sees the form's current command, grid and panels rather than a snapshot.
            /// </summary>
            private FormCancelSOCmd myForm;

            /// <summary>
            /// Initialize a new instance of FormCancelSOCmd.FormEventArgs class.
            /// </summary>
            /// <param name="form"></param>
            public FormEventArgs(FormCancelSOCmd form)
            {
                this.myForm = form;
            }
            /// <summary>
            /// Provides basic data and utility for CancelSOCommand.
            /// </summary>
            public CancelSOCommand Command
            {
                // The form's own command instance, the same object used by the list, Find and the
                // load-option dialog, so script changes to it affect the form.
                get { return myForm.myCancelSOCmd; }
            }
            /// <summary>
            /// Provides data and utility for Toolbar (contains Menu & Buttons)
            /// </summary>
            /// <remarks>Use BarManager.Toolbar.Images to retrieve toolbar's image list required for menu icons.</remarks>
            public DevExpress.XtraBars.BarManager BarManager
            {
                get { return myForm.barManager1; }
            }
            /// <summary>
            /// Provides data and utility for action panel.
            /// </summary>
            public DevExpress.XtraEditors.PanelControl PanelAction
            {
                get { return myForm.panelCmd; }
            }
            /// <summary>
            /// Provides data and utility for grid control panel.
            /// </summary>
            public DevExpress.XtraEditors.PanelControl PanelGrid
            {
                get { return myForm.panelGrid; }
            }
            /// <summary>
            /// Provides data and utility for the grid control.
            /// </summary>
            public DevExpress.XtraGrid.GridControl GridControl
            {
                // The inner grid control of the form's cancel SO grid, for scripts that need the
                // raw grid rather than the wrapper.
                get { return myForm.cancelSOGrid1.GridControl; }
            }
            /// <summary>
            /// Provides access to CancelSOCmd form.
            /// </summary>
            public FormCancelSOCmd Form
            {
                get { return myForm; }
            }
            /// <summary>
            /// Provides database connection data & configuration parameters.
            /// </summary>
            public CYDETOR.Data.DBSetting DBSetting
            {
                // The connection settings passed to the form's constructor.
                get { return myForm.myDBSetting; }
            }
        }
        /// <summary>
        /// Provides data for the OnFormInitialize script event.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            /// <summary>
            /// Initialize a new instance of FormCancelSOCmd.FormInitializeEventArgs class.
            /// </summary>
            /// <param name="form">Form where the FormInitialize event occur.</param>
            public FormInitializeEventArgs(FormCancelSOCmd form) : base(form) { }
        }
        /// <summary>
        /// Provides data for the OnFormClosed script event.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            /// <summary>
            /// Initialize a new instance of FormCancelSOCmd.FormClosedEventArgs class.
            /// </summary>
            /// <param name="form">Form where the FormClosed event occur.</param>
            public FormClosedEventArgs(FormCancelSOCmd form) : base(form) { }
        }
        /// <summary>
        /// Provides data for the OnFormLoadData script event.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            /// <summary>
            /// The table just handed to the grid; it can be null if the very first load failed,
            /// because SetupDataSource raises the event even after an error.
            /// </summary>
            private DataTable myGridDataTable;
            /// <summary>
            /// Initialize a new instance of FormCancelSOCmd.FormLoadDataEventArgs class.
            /// </summary>
            /// <param name="gridDataTable">DataTable used to populate grid details.</param>
            public FormLoadDataEventArgs(FormCancelSOCmd form, DataTable gridDataTable) : base(form)
            { this.myGridDataTable = gridDataTable; }
            /// <summary>
            /// DataTable used to populate grid details.
            /// </summary>
            public DataTable GridDataTable { get { return myGridDataTable; } }
        }

        #region Variable

        /// <summary>
        /// Connection settings shared by every command, report and access check on this form.
        /// </summary>
        private DBSetting myDBSetting;
		/// <summary>
		/// Master list bound to the grid; null until the first successful load, which
		/// ShowAllRecords uses to decide whether to load, and set back to null on close.
		/// DeleteDocument and UpdateDataSet find rows in it by DocKey.
		/// </summary>
		private DataTable myCmdDataTable;
		/// <summary>
		/// Command object used for add, edit, view, delete, list loading and report options.
		/// </summary>
		private CancelSOCommand myCancelSOCmd;
        /// <summary>
        /// Supplies the report data source and basic report options for printing and previewing the
        /// focused document.
        /// </summary>
        private CancelSOListingReport myCancelSOListingReport;
		/// <summary>
		/// Controller that binds the command delegates to the form's links, buttons, grid and menu;
		/// cleaned up and cleared on close.
		/// </summary>
		private DocControllerForm myCommandFormController;
		/// <summary>
		/// False until the grid raises ReloadAllColumnsEvent; after that every refresh or reload
		/// asks the grid for its full column list.
		/// </summary>
		private bool myLoadAllColumns;
        /// <summary>
        /// Kept so FormClosed can remove the exact delegate instance registered in the constructor.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        /// <summary>
        /// Script object through which the OnFormInitialize, OnFormLoadData, BeforePreviewDocument
        /// and OnFormClosed hooks run.
        /// </summary>
        private ScriptObject myScriptObject;
        protected UserAuthentication myUserAuthentication;
       
#endregion Variable

		#region Constructor

		/// <summary>
		/// InitializeComponent must run first so the grid, buttons and bar manager exist before
		/// they are configured and handed to the controller below.
		/// </summary>
		public FormCancelSOCmd(DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myCancelSOCmd = CancelSOCommand.Create(dbSetting);
			myCancelSOListingReport = CancelSOListingReport.Create(dbSetting);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "CancelSOCommandForm");
            // Registers UpdateDataSet for this connection and keeps the same delegate in a field,
            // because FormClosed must pass that instance back to Remove.
            CancelSOCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
            // Overrides the designer, which sets ShowTickColumn to true.
            this.cancelSOGrid1.ShowTickColumn = false;
			this.cancelSOGrid1.Initialize(dbSetting);
			// Both buttons use the same report name as PrintDocument, PreviewDocument and
			// DesignDocumentStyleReport, so they all work on one report design.
			printButton1.ReportType = "Cancel S/O Document";
            printButton1.SetDBSetting(myDBSetting);
			previewButton1.ReportType = "Cancel S/O Document";
            previewButton1.SetDBSetting(myDBSetting);
            // Runs after the buttons are configured, because the controller is given these
            // controls and the grid view.
            InitCommandFormController(barManager1);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Cancel_Sales_Order.htm");
            // Records in the activity log that the current login user opened this list window.
            Activity.Log(myDBSetting, "XS", 0L, 0L, Localizer.GetString(CancelSOString.OpenedCancelSOListWindow, myUserAuthentication.LoginUserID), "");
		}
		#endregion Constructor

		#region Public Static Method
		/// <summary>
		/// Starts the entry form for the given cancel sales order.
		/// </summary>
		/// <param name="cancelSO"></param>
        public static void StartEntryForm(CancelSO cancelSO)
        {
            // Builds the entry form on a separate thread by type name, choosing the
            // FormCancelSOEntry constructor whose single parameter matches the runtime type of
            // cancelSO.
            ThreadForm threadForm = new ThreadForm(typeof(FormCancelSOEntry).AssemblyQualifiedName, new Type[] { cancelSO.GetType() }, new object[] { cancelSO });
			threadForm.Show();
        }
  
		/// <summary>
		/// New cancel sales order document.
		/// </summary>
		public static void NewDocument(DBSetting dbSetting)
		{
			// Static entry point usable without an open list form; it creates its own
			// authentication and command objects from the settings.
			UserAuthentication userAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            // Returns without a message of its own when the user lacks the new right.
            if (!userAuthentication.AccessRight.IsAccessible("INV_SALES_XS_NEW", true))
				return;

			CancelSOCommand cancelSOCmd = CancelSOCommand.Create(dbSetting);
			try
			{
				// Only an AppException from AddNew is caught and shown; in that case no entry form
				// opens.
				StartEntryForm(cancelSOCmd.AddNew());
			}
			catch (AppException exception)
			{
                AppMessage.ShowErrorMessage(null, exception.Message);
			}
		}
		/// <summary>
		/// View cancel sales order document.
		/// </summary>
        /// <param name="dbSetting">Database connection setting used to access database.</param>
        /// <param name="docKey">Cancel Sales Order DocKey.</param>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            // Static view by key: checks the view right, loads the document and opens it read
            // through the entry form.
            UserAuthentication userAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            if (!userAuthentication.AccessRight.IsAccessible("INV_SALES_XS_VIEW", true))
                return;

            try
            {
                CancelSO cancelSO = CancelSOCommand.Create(dbSetting).View(docKey);
                // View returns null when no document has this key, which is reported as a message,
                // not an error.
                if (cancelSO == null)
                    AppMessage.ShowMessage(Localizer.GetString(CancelSOStringId.ErrorMessage_RecordDoesNotExist));
                else
                    StartEntryForm(cancelSO);
            }
            catch (AppException exception)
            {
                AppMessage.ShowErrorMessage(null, exception.Message);
            }
        }
        /// <summary>
        /// View cancel sales order document.
        /// </summary>
        /// <param name="dbSetting">Database connection setting used to access database.</param>
        /// <param name="docNo">Cancel Sales Order Document No.</param>
        public static void ViewDocument(DBSetting dbSetting, string docNo)
        {
            // Resolves the document number to its key with a parameterized query; a null result
            // means no row, so an error naming the number is shown and nothing opens.
            object objDocKey = dbSetting.ExecuteScalar("SELECT DocKey FROM XS WHERE DocNo=?", docNo);
            if (objDocKey == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(CancelSOStringId.ErrorMessage_UnableViewCancelSO, docNo));
                return;
            }
            // Unboxes the scalar directly, so the DocKey column is expected to come back as a
            // 64-bit integer.
            long docKey = (long)objDocKey;
            ViewDocument(dbSetting, docKey); ;
        }

		/// <summary>
		/// Print Cancel Sales Order document.
		/// </summary>
		/// <param name="dbSetting">Database connection setting used to access database.</param>
		/// <param name="docKey">Cancel Sales Order DocKey.</param>
		/// <param name="useDefaultReport">Use default report instead of the setted report.</param>
		public static void PrintDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            // Static print by key; the checks below run in order and any failure returns without
            // printing.
            UserAuthentication userAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            if (!userAuthentication.AccessRight.IsAccessible("INV_SALES_XS_DOC_REPORT_PRINT", true))
                return;

            // Extra right for reprints: only when the printed-document policy is on and the print
            // count is above zero. For example, with the policy on and a count of 0 the second
            // right is not asked for; with the policy off the count is never queried.
            if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                DocumentHelper.GetDocumentPrintCount(dbSetting, "XS", docKey) > 0 &&
                !userAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_PRINT",
                                            Localizer.GetString(BaseStringId.FullControlReason_PrintPrintedDocument)))
                return;

			try
			{
				CancelSOListingReport cancelSOListingReport = CancelSOListingReport.Create(dbSetting);
                // Reads DocNo again to title the report; if the key matches no row, nothing is
                // printed and no message appears.
                object objDocNo = dbSetting.ExecuteScalar("SELECT DocNo FROM XS WHERE DocKey=?", docKey);
                if (objDocNo != null)
                {
                    // The report carries the print and export right codes plus the document type,
                    // key and the table named for print-count updates.
                    CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(CancelSOString.CancelSO, objDocNo.ToString()),
                                                            "INV_SALES_XS_DOC_REPORT_PRINT",
                                                            "INV_SALES_XS_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "XS";
                    reportInfo.DocKey = docKey;
                    reportInfo.UpdatePrintCountTableName = "XS";

                    CYDETOR.TelroNex.Report.ReportTool.PrintReport("Cancel S/O Document", cancelSOListingReport.GetReportDataSource(docKey), dbSetting, useDefaultReport, cancelSOListingReport.GetBasicReportOption(), reportInfo);
                }
            }
            catch (AppException exception)
            {
                AppMessage.ShowErrorMessage(exception.Message);
            }
        }
        /// <summary>
        /// Print Cancel Sales Order document.
        /// </summary>
        /// <param name="dbSetting">Database connection setting used to access database.</param>
        /// <param name="docNo">Cancel Sales Order DocumentNo.</param>
        /// <param name="useDefaultReport">Use default report instead of the setted report.</param>
        public static void PrintDocument(DBSetting dbSetting, string docNo, bool useDefaultReport)
        {
            object objDocKey = dbSetting.ExecuteScalar("SELECT DocKey FROM XS WHERE DocNo=?", docNo);
            if (objDocKey == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(CancelSOStringId.ErrorMessage_UnablePrintCancelSO, docNo));
                return;
            }
            long docKey = (long)objDocKey;
            PrintDocument(dbSetting, docKey, useDefaultReport); ;
        }
        /// <summary>
		/// Print preview Cancel Sales Order document.
		/// </summary>
		/// <param name="dbSetting">Database connection setting used to access database.</param>
		/// <param name="docKey">Cancel Sales Order DocKey.</param>
		/// <param name="useDefaultReport">Use default report instead of the setted report.</param>
        public static void PreviewDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            // Static preview by key; same checks as PrintDocument, but with the preview right
            // codes.
            UserAuthentication userAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            if (!userAuthentication.AccessRight.IsAccessible("INV_SALES_XS_DOC_REPORT_PREVIEW", true))
                return;

            if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                DocumentHelper.GetDocumentPrintCount(dbSetting, "XS", docKey) > 0 &&
                !userAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_PREVIEW",
                                            Localizer.GetString(BaseStringId.FullControlReason_PreviewPrintedDocument)))
                return;

			try
			{
				CancelSOListingReport cancelSOListingReport = CancelSOListingReport.Create(dbSetting);
                object objDocNo = dbSetting.ExecuteScalar("SELECT DocNo FROM XS WHERE DocKey=?", docKey);
                if (objDocNo != null)
                {
                    CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(CancelSOString.CancelSO, objDocNo.ToString()),
                                                            "INV_SALES_XS_DOC_REPORT_PRINT",
                                                            "INV_SALES_XS_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "XS";
                    reportInfo.DocKey = docKey;
                    reportInfo.UpdatePrintCountTableName = "XS";
                    // Unlike printing, the preview also gets email and fax details for the
                    // document.
                    reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(docKey, "XS", true, dbSetting);
                    CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Cancel S/O Document", cancelSOListingReport.GetReportDataSource(docKey), dbSetting, useDefaultReport, false, cancelSOListingReport.GetBasicReportOption(), reportInfo);
                }
            }
            catch (AppException exception)
            {
                AppMessage.ShowErrorMessage(exception.Message);
            }
        }
        /// <summary>
        /// Print preview Cancel Sales Order document.
        /// </summary>
        /// <param name="dbSetting">Database connection setting used to access database.</param>
        /// <param name="docNo">Cancel Sales Order Document No.</param>
        /// <param name="useDefaultReport">Use default report instead of the setted report.</param>
        public static void PreviewDocument(DBSetting dbSetting, string docNo, bool useDefaultReport)
        {
            // Same lookup as the other docNo overloads, with the preview-specific error text.
            object objDocKey = dbSetting.ExecuteScalar("SELECT DocKey FROM XS WHERE DocNo=?", docNo);
            if (objDocKey == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(CancelSOStringId.ErrorMessage_UnablePreviewCancelSO, docNo));
                return;
            }
            long docKey = (long)objDocKey;
            PreviewDocument(dbSetting, docKey, useDefaultReport); ;
        }

        /// <summary>
        /// Edit cancel sales order temp document.
        /// </summary>
        /// <param name="dbSetting">Database connection setting used to access database.</param>
        /// <param name="docKey">Cancel Sales Order document key.</param>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            // Opens a document saved in the KIV folder rather than a posted one.
            try
            {
                // The loaded object is cast to CancelSO; a null result means no stored document
                // with this key.
                CancelSO cancelSO = (CancelSO)CancelSOCommand.Create(dbSetting).LoadFromKIVFolder(docKey);
                if (cancelSO == null)
                    AppMessage.ShowMessage(null, Localizer.GetString(CancelSOStringId.ErrorMessage_RecordDoesNotExist));
                else
                    StartEntryForm(cancelSO);
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(e.Message);
                // Only for an InvalidDocStructureException is the stored temp document deleted
                // after the message, so a document that cannot be rebuilt is removed instead of
                // failing again next time.
                if (e is InvalidDocStructureException)
                    CYDETOR.TelroNex.Common.TempDocument.Delete(dbSetting, docKey);
            }
        }

		#endregion Public Static Method

		#region Private Method

        /// <summary>
        /// Connects each controller event to the instance method that handles it, then registers
        /// the controls the controller drives, and adds one extra item under the report menu for
        /// document-style report control settings.
        /// </summary>
        private void InitCommandFormController(DevExpress.XtraBars.BarManager mainMenu)
        {
            myCommandFormController = new DocControllerForm(myDBSetting, this, mainMenu, true);
            myCommandFormController.NewDocumentEvent = new MethodInvoker(NewDocument);
            myCommandFormController.EditDocumentEvent = new MethodInvoker(EditDocument);
            myCommandFormController.ViewDocumentEvent = new MethodInvoker(ViewDocument);
            myCommandFormController.DeleteDocumentEvent = new MethodInvoker(DeleteDocument);
            myCommandFormController.PrintWithDefaultReportEvent = new CYDETOR.TelroNex.Controller.PrintWithDefaultReportMethodInvoker(PrintDocument);
            myCommandFormController.PreviewWithDefaultReportEvent = new CYDETOR.TelroNex.Controller.PrintWithDefaultReportMethodInvoker(PreviewDocument);
            myCommandFormController.FindEvent = new MethodInvoker(Find);
            myCommandFormController.GeneralPrintEvent = new MethodInvoker(GeneralPrint);
            myCommandFormController.RefreshGridEvent = new MethodInvoker(RefreshGrid);
            // ShowAllRecords is the handler for the controller's show-all event, which hides or
            // shows the grid panel.
            myCommandFormController.ShowAllRecordsEvent = new CYDETOR.TelroNex.Controller.ShowAllRecordsDelegate(ShowAllRecords);
            myCommandFormController.DesignDocumentStyleReportEvent = new MethodInvoker(DesignDocumentStyleReport);
			myCommandFormController.DesignListingStyleReportEvent = new MethodInvoker(DesignDocumentListingStyleReport);
			myCommandFormController.DesignDetailListingReportEvent = new MethodInvoker(DesignDetailListingReport);
			myCommandFormController.ReportOptionEvent = new MethodInvoker(ReportOption);

            myCommandFormController.SetNewControl(lblNew);
            myCommandFormController.SetFindControl(lblFind);
            myCommandFormController.SetPrintControl(lblPrint);
            myCommandFormController.SetPreviewWithDefaultReportControl(previewButton1);
            myCommandFormController.SetShowAllControl(labelShowGrid);
            // The controller is given the grid view so it can work with the focused row.
            myCommandFormController.SetMainGridView(cancelSOGrid1.GridView);
           
            myCommandFormController.SetEditDocumentControl(simpleButtonEdit);
            myCommandFormController.SetViewDocumentControl(simpleButtonView);
            myCommandFormController.SetDeleteDocumentControl(simpleButtonDelete);
            myCommandFormController.SetPrintWithDefaultReportControl(printButton1);
            myCommandFormController.SetRefreshGridControl(simpleButtonRefresh);

            // The argument false is passed to AddBarButtonUnderReportMenu; the returned item gets
            // a name, a localized caption and its own click handler.
            DevExpress.XtraBars.BarButtonItem barButtonItemDocStyleReportControl = myCommandFormController.AddBarButtonUnderReportMenu(false);
            barButtonItemDocStyleReportControl.Name = "barBtnDocStyleReportControl";
            barButtonItemDocStyleReportControl.Caption = Localizer.GetString(CancelSOStringId.DocumentStyleReportControl);
            barButtonItemDocStyleReportControl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barBtnDocStyleReportControl_ItemClick);
            // Gives the four link-style labels hot-tracking.
            CYDETOR.Controls.Utils.SetHottrackControls(lblNew, lblFind, lblPrint, labelShowGrid );
        }

        /// <summary>
        /// Instance version of new: the access check is owned by this form, and an AppException
        /// from AddNew leaves cancelSO null so no entry form opens.
        /// </summary>
        private void NewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_NEW", this))
                return;
            CancelSO cancelSO;
            try
            {
                 cancelSO = myCancelSOCmd.AddNew();
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(this, e.Message);
                cancelSO = null;
            }
            if (cancelSO != null)
                StartEntryForm(cancelSO);
        }

        /// <summary>
        /// Edit needs the edit right, a focused data row, and for an already printed document under
        /// the printed-document policy, the extra printed-edit right.
        /// </summary>
        private void EditDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_EDIT", this))
                return;
            // Negative row handles, such as group rows or no focus, are skipped silently here,
            // unlike GetSelectedDocKey, which shows a message.
            if (cancelSOGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow dataRow = cancelSOGrid1.GetFocusedDataRow();
                if (dataRow != null)
                {
                    // DocKey is read through the shared Convert helper, not by direct cast.
                    long docKey = CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]);
                    if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                        DocumentHelper.GetDocumentPrintCount(myDBSetting, "XS", docKey) > 0 &&
                        !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.FullControlReason_EditPrintedDocument)))
                        return;
                    Edit(docKey);
                }
            }
        }

        /// <summary>
        /// View needs only the view right and a focused data row; printed status is not checked.
        /// </summary>
        private void ViewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_VIEW", this))
                return;
            if (cancelSOGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow dataRow = cancelSOGrid1.GetFocusedDataRow();
                if (dataRow != null)
                {
                    long docKey = CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]);
                    View(docKey);
                }
            }
        }

        /// <summary>
        /// Delete: right check, focused key, printed-document check, confirmation, then the delete
        /// in the database and removal of the local list row.
        /// </summary>
        private void DeleteDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_DELETE", this))
                return;
            // Commits any pending grid edit before the focused row is read.
            cancelSOGrid1.EndEdit();

            string docNo = "";
            // GetSelectedDocKey returns -1 when there is no usable row and fills docNo for the
            // confirmation text.
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    DocumentHelper.GetDocumentPrintCount(myDBSetting, "XS", docKey) > 0 &&
                    !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.FullControlReason_DeletePrintedDocument)))
                    return;
                if (AppMessage.ShowConfirmMessage(Localizer.GetString(CancelSOStringId.ConfirmMessage_DeleteCancelSO, docNo)))
                {
                    try
                    {
                        // The database delete comes first; the local row is removed only if it
                        // succeeds, and may already be missing if UpdateDataSet has removed it.
                        myCancelSOCmd.Delete(docKey);
                        DataRow cmdDataRow = myCmdDataTable.Rows.Find(docKey);
                        if (cmdDataRow != null)
                            cmdDataRow.Delete();
                        AppMessage.ShowMessage(Localizer.GetString(CancelSOStringId.ShowMessage_DeleteCompleted));
                    }
                    catch (DBConcurrencyException)
                    {
                        // A concurrency failure is reported as the document no longer existing.
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(CancelSOStringId.ErrorMessage_DocumentDoesNotExist));
                    }
                    catch (AppException e)
                    {
                        AppMessage.ShowErrorMessage(this, e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Prints the focused document; here the row is resolved before the rights are checked, so
        /// without a selection the user gets the no-selection message rather than an access prompt.
        /// </summary>
        private void PrintDocument(bool defaultReport)
        {
            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_DOC_REPORT_PRINT", this))
                    return;
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    DocumentHelper.GetDocumentPrintCount(myDBSetting, "XS", docKey) > 0 &&
                    !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.FullControlReason_PrintPrintedDocument)))
                    return;
                CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(CancelSOString.CancelSO, docNo),
                                                            "INV_SALES_XS_DOC_REPORT_PRINT",
                                                            "INV_SALES_XS_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "XS";
                reportInfo.DocKey = docKey;
                reportInfo.UpdatePrintCountTableName = "XS";

                CYDETOR.TelroNex.Report.ReportTool.PrintReport("Cancel S/O Document", myCancelSOListingReport.GetReportDataSource(docKey), myDBSetting, defaultReport, myCancelSOListingReport.GetBasicReportOption(), reportInfo);
            }
        }

        /// <summary>
        /// Preview for the focused document with the same checks as printing, plus a script hook
        /// that may block the preview or later printing and export.
        /// </summary>
        private void PreviewDocument(bool defaultReport)
        {
            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_DOC_REPORT_PREVIEW", this))
                    return;
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    DocumentHelper.GetDocumentPrintCount(myDBSetting, "XS", docKey) > 0 &&
                    !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.FullControlReason_PreviewPrintedDocument)))
                    return;
                
                CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(CancelSOString.CancelSO, docNo),
                                                            "INV_SALES_XS_DOC_REPORT_PRINT",
                                                            "INV_SALES_XS_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "XS";
                reportInfo.DocKey = docKey;
                reportInfo.UpdatePrintCountTableName = "XS";
                reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(docKey, "XS", true, myDBSetting);
                // These checks run when the user prints or exports from the preview window; both
                // read the script arguments stored in reportInfo.Tag below.
                reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);

                BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                // The BeforePreviewDocument script gets the email and fax info and key, and can
                // set AllowPreview, AllowPrint and AllowExport.
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                // Must be set before the preview opens, because CheckBeforePrint and
                // CheckBeforeExport cast Tag back to these arguments.
                reportInfo.Tag = args;
                // When the script clears AllowPreview, nothing happens and no message is shown.
                if (args.AllowPreview)
                {
                    CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Cancel S/O Document", myCancelSOListingReport.GetReportDataSource(docKey), myDBSetting, defaultReport, false, myCancelSOListingReport.GetBasicReportOption(), reportInfo);
                }
            }
        }

        /// <summary>
        /// Print gate from the preview window: returns false if the script denied printing, or if a
        /// printed document needs the reprint right and the user lacks it.
        /// </summary>
        private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                DocumentHelper.GetDocumentPrintCount(myDBSetting, "XS", reportInfo.DocKey) > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.FullControlReason_PrintPrintedDocument)))
                return false;

            return true;
        }

        /// <summary>
        /// Export gate from the preview window, the same as CheckBeforePrint but using the script's
        /// AllowExport flag and the printed-export right.
        /// </summary>
        private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                DocumentHelper.GetDocumentPrintCount(myDBSetting, "XS", reportInfo.DocKey) > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.FullControlReason_ExportPrintedDocument)))
                return false;

            return true;
        }

        private void Find()
        {
            // The find dialog is modal and shares the form's command object; it is disposed when
            // closed.
            using (FormCancelSOFind findForm = new FormCancelSOFind(myCancelSOCmd))
            {
                findForm.ShowDialog(this);
            }
        }

        private void RefreshGrid()
        {
            // Reloads with whatever column mode the grid last asked for.
            SetupDataSource(myLoadAllColumns);
        }

		private void GeneralPrint()
		{
            // The result 0 and 1 match the order of the two captions passed in; any other result
            // prints nothing.
            int reportType = CYDETOR.TelroNex.CommonForms.FormSelectListingReportType.SelectListingReportType(new string[]{Localizer.GetString(CancelSOStringId.Code_PrintCancelSOListing),
																				Localizer.GetString(CancelSOStringId.Code_PrintCancelSODetailListing)});

			if (reportType == 0)
            {
                CYDETOR.TelroNex.Controller.CommandCenter.PrintXSListing();
            }
            else if (reportType == 1)
            {
                CYDETOR.TelroNex.Controller.CommandCenter.PrintXSDetailListing();
            }
		}

        /// <summary>
        /// Shows or hides the grid panel; the list is loaded only the first time it is shown, and
        /// hiding keeps the loaded data.
        /// </summary>
        private void ShowAllRecords(bool show)
        {
            panelGrid.Visible = show;
            if (panelGrid.Visible && myCmdDataTable == null)
                SetupDataSource(myLoadAllColumns);
        }

        private void ReloadAllColumns(object sender, EventArgs e)
        {
            // Sets the flag before loading so later refreshes and load-option changes also bring
            // all columns.
            myLoadAllColumns = true;
            SetupDataSource(true);
        }
      
        /// <summary>
        /// Returns the focused row's DocKey, or -1 when no data row is focused; docNo receives the
        /// number for messages and report titles.
        /// </summary>
        private long GetSelectedDocKey(ref string docNo)
        {
            if (this.cancelSOGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow row = cancelSOGrid1.GetFocusedDataRow();
                if (row != null)
                {
                    // The loaded column list may lack DocNo, so a text built from the key is used;
                    // for DocKey 42 it reads "(Internal DocKey=42)".
                    if (row.Table.Columns.Contains("DocNo"))
                        docNo = row["DocNo"].ToString();
                    else
                        docNo = "(Internal DocKey=" + row["DocKey"].ToString() + ")";
                    return CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                }
                else
                    return -1;
            }
            else
            {
                // Only a negative row handle shows this message; a valid handle with no data row
                // returns -1 silently.
                AppMessage.ShowMessage(this, Localizer.GetString(CancelSOStringId.ErrorMessage_RecordDoesNotSelected));
                return -1;
            }
        }

		/// <summary>
		/// Loads the master list with the columns the grid asks for and binds it, then runs the
		/// OnFormLoadData script.
		/// </summary>
		private void SetupDataSource(bool isLoadAllColumn)
		{
            FormLoadDataEventArgs args;
			try
			{
                // With isLoadAllColumn false the grid builds a column list on its own; true asks
                // for all its columns.
                string requiredColumnList = cancelSOGrid1.BuildSQLColumnList(isLoadAllColumn);
                // The new table replaces the old one only if loading succeeds; on an AppException
                // the previous table, or null, stays bound.
                myCmdDataTable = myCancelSOCmd.LoadAllMasterData(requiredColumnList, false);
                CommonFunction.GenerateMonthYear(myCmdDataTable, "DocDate");
				cancelSOGrid1.DataSource = myCmdDataTable;
			}
			catch (AppException appException)
			{
                AppMessage.ShowErrorMessage(appException.Message);
			}

            // Runs after the try block, so the script is called even when loading failed, with
            // whatever myCmdDataTable then holds.
            args = new FormLoadDataEventArgs(this, myCmdDataTable);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Listener for saved or deleted documents, keeping the loaded list in step without a full
        /// reload.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable cmdTable = (DataTable)cancelSOGrid1.DataSource;
            // Returns when the grid has no table yet or the table has no primary key, because
            // Rows.Find below needs one.
            if (cmdTable == null || cmdTable.PrimaryKey.Length == 0)
                return;

            DataTable masterTable = ds.Tables["Master"];
            // The key is taken from the first row of the Master table in the passed data set.
            long docKey = CYDETOR.Data.Convert.ToInt64(masterTable.Rows[0]["DocKey"]);
            DataRow cmdRow = cmdTable.Rows.Find(docKey);

            // For a master change the list row is updated in place or created; any other action
            // removes it.
            if (action == AsyncDataSetUpdateAction.OnlyMasterChanged)
            {
                if (cmdRow == null)
                    cmdRow = cmdTable.NewRow();
                // Copies only columns present in both tables, so list columns missing from the
                // master keep their current values. For example, a new DocKey 105 gets a fresh row
                // filled from the master and is then added.
                foreach (DataColumn col in cmdRow.Table.Columns)
                {
                    int index = masterTable.Columns.IndexOf(col.ColumnName);
                    if (index >= 0)
                        cmdRow[col] = masterTable.Rows[0][index];
                }
                cmdRow.EndEdit();
                // A row from NewRow stays detached until added, so this adds only newly created
                // rows and leaves existing ones in place.
                if (cmdRow.RowState == DataRowState.Detached)
                    cmdTable.Rows.Add(cmdRow);
                // Recomputes transfer-from data for this one document in the list table.
                myCancelSOCmd.GenerateTransferFromForOneDocument(cmdTable, docKey);

                // Scans the view's rows in display order and focuses the first whose DocKey
                // matches the changed document.
                for (int i = 0; i < this.cancelSOGrid1.GridView.RowCount; i++)
                {
                    DataRow dataRow = this.cancelSOGrid1.GridView.GetDataRow(i);
                    if (dataRow != null && CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]) == docKey)
                    {
                        this.cancelSOGrid1.GridView.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else
            {
                if (cmdRow != null)
                    cmdRow.Delete();
                // Commits the deletion so the row leaves the table; AcceptChanges also commits any
                // other pending changes in the table.
                cmdTable.AcceptChanges();
            }
        }

        /// <summary>
        /// Opens the designer for the same report name the print and preview paths use.
        /// </summary>
        private void DesignDocumentStyleReport()
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Cancel S/O Document", myDBSetting);
        }

        private void DesignDocumentListingStyleReport()
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Cancel S/O Listing", myDBSetting);
        }

        private void DesignDetailListingReport()
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Cancel S/O Detail Listing", myDBSetting);
        }

        /// <summary>
        /// Shows the basic report option dialog for the command's options and then saves them,
        /// whichever way the dialog was closed.
        /// </summary>
        private void ReportOption()
        {
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myCancelSOCmd.ReportOption);
            myCancelSOCmd.SaveReportOption();
        }

        /// <summary>
        /// Opens the entry form for editing; a null result gives a not-exists message and an
        /// AppException gives an error, and in both cases nothing opens.
        /// </summary>
        private void Edit(long dockey)
        {
            CancelSO cancelSO;
            try
            {
                cancelSO = myCancelSOCmd.Edit(dockey);
                if (cancelSO == null)
                    AppMessage.ShowMessage(this, Localizer.GetString(CancelSOStringId.ErrorMessage_RecordDoesNotExist));
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(this, e.Message);
                cancelSO = null;
            }
            if (cancelSO != null)
                StartEntryForm(cancelSO);
        }

        /// <summary>
        /// Same flow as Edit, but through the command's View.
        /// </summary>
        private void View(long dockey)
        {
            CancelSO cancelSO;
            try
            {
                cancelSO = myCancelSOCmd.View(dockey);
                if (cancelSO == null)
                    AppMessage.ShowMessage(this, Localizer.GetString(CancelSOStringId.ErrorMessage_RecordDoesNotExist));
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(this, e.Message);
                cancelSO = null;
            }
            if (cancelSO != null)
                StartEntryForm(cancelSO);
        }

        /// <summary>
        /// Unbinds the grid before clearing and disposing the table, then stops listening for
        /// updates and cleans up the controller; the OnFormClosed script runs last, when these are
        /// already null.
        /// </summary>
        private void FormCancelSOCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (myCmdDataTable != null)
            {
                cancelSOGrid1.DataSource = null;
                myCmdDataTable.Clear();
                myCmdDataTable.Dispose();
                myCmdDataTable = null;
            }

            if (myUpdateDataSetDelegate != null)
            {
                CancelSOCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
            if (myCommandFormController != null)
            {
                myCommandFormController.Cleanup();
                myCommandFormController = null;
            }

            FormClosedEventArgs args = new FormClosedEventArgs(this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
        }

        #endregion Private Method

        /// <summary>
        /// Saves the show-at-startup choice to the database registry on every change, including the
        /// change Load makes when it restores the saved value.
        /// </summary>
        private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            CYDETOR.Data.DBRegistry dbRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            CYDETOR.TelroNex.RegistryID.CommandFormStartupID.CancelSOCommandFormStartupID registryID = new CYDETOR.TelroNex.RegistryID.CommandFormStartupID.CancelSOCommandFormStartupID(); 
            registryID.NewValue = chkEdtShowAtStartup.Checked; 
            dbRegistry.SetValue(registryID); 
        }

         private void FormQuotationCmd_Load(object sender, EventArgs e) 
        { 
            // The setting name is built from the type code, for example
            // "XSLoadDataOption.Setting"; when nothing is stored a new default setting is used.
            myCancelSOCmd.CmdFormStartupSetting = (CmdFormStartupSetting)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting(string.Format("{0}LoadDataOption.Setting", "XS")); 
            if (myCancelSOCmd.CmdFormStartupSetting == null) myCancelSOCmd.CmdFormStartupSetting = new CmdFormStartupSetting(); 
            bool value = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.CommandFormStartupID.CancelSOCommandFormStartupID()); 
            // Restoring the checkbox raises CheckedChanged when the value differs, which writes
            // the same value back.
            chkEdtShowAtStartup.Checked = value; 
            // The initialize script runs before ShowAll, so it can change the form before the list
            // is shown or loaded.
            this.FormInitialize(); 
            myCommandFormController.ShowAll(value); 
        } 
        private void FormInitialize() 
        { 
            FormInitializeEventArgs args = new FormInitializeEventArgs(this); 
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args }); 
        } 

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) 
        { 
            // Edits the same user setting Load reads; only OK replaces the command's startup
            // setting and reloads the list.
            using (FormLoadDataOption dialog = new FormLoadDataOption(string.Format("{0}LoadDataOption.Setting", "XS"))) 
            { 
                dialog.ShowDialog(); 
                if (dialog.DialogResult == DialogResult.OK) 
                { 
                    myCancelSOCmd.CmdFormStartupSetting = dialog.CmdFormStartupSetting; 
                    SetupDataSource(myLoadAllColumns); 
                } 
            } 
        } 
        private void cancelSOGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) 
        { 
            // Drawing of the grid's group panel is handed to a shared helper with this document
            // type and connection.
            GridViewHelper.DrawGroupPanelCommandFormString(sender, e, true, "XS", myDBSetting); 
        } 

        private void barBtnDocStyleReportControl_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) 
        { 
            // Modal settings dialog for document-style report control of this document type.
            using (FormDocumentReportControlSetting frm = new FormDocumentReportControlSetting(myDBSetting, "XS")) 
            { 
                frm.ShowDialog(); 
            } 
        }
    }
}
