/*
 * Runs the purchase order listing window. It loads purchase order headers into a grid and passes
 * new, edit, view, delete, print, preview, find and listing-print commands from its buttons and
 * menus to the handlers here through a command controller. The constructor creates the command and
 * report objects and registers for data-set updates and access-right changes. Load restores the
 * saved load-data option and the show-at-startup choice, runs the script's initialize hook and
 * lets the controller show or hide the grid, and FormClosed releases the table and removes those
 * registrations. Static methods let other windows open, print or preview an order by key or
 * number, each checking access rights first. Saves and deletes made elsewhere arrive through
 * UpdateDataSet, which patches the loaded table in place, and script hooks receive argument
 * objects that expose the form's command, bars, panels, grid and database setting.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using CYDETOR.Data;
    using CYDETOR.Misc;
    using CYDETOR.Localization;
    using CYDETOR.Application;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraBars;
    using DevExpress.XtraPrinting.Preview;
    using DevExpress.XtraReports.Extensions;
    using CYDETOR.TelroNex.CommonForms;
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.ActivityStream;
    using CYDETOR.TelroNex.Help;
    using CYDETOR.TelroNex.Invoicing;

    /// <summary>
    /// The form's working state is the grid table myCmdDataTable, plus the command, report, script
    /// and controller objects that the constructor creates and FormClosed releases.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormPurchaseOrderCmd : XtraForm
    {
        /// <summary>
        /// Base of the arguments passed to script methods. It holds only the form and reads each
        /// property from it on every access, so a script sees the form's values at the moment it
        /// reads them. For example, GridControl returns the grid's current control rather than one
        /// captured when the arguments were built.
        /// </summary>
        public class FormEventArgs
        {
            private FormPurchaseOrderCmd myForm;
            public FormEventArgs(FormPurchaseOrderCmd form)
            {
                myForm = form;
            }
            public PurchaseOrderCommand Command { get { return myForm.myPurchaseOrderCmd; } }
            public BarManager BarManager { get { return myForm.barManager1; } }
            public PanelControl PanelAction { get { return myForm.panelCmd; } }
            public PanelControl PanelGrid { get { return myForm.panelGrid; } }
            public GridControl GridControl { get { return myForm.purchaseOrderGrid1.GridControl; } }
            public FormPurchaseOrderCmd Form { get { return myForm; } }
            public DBSetting DBSetting { get { return myForm.myDBSetting; } }
        }
        /// <summary>
        /// Passed to the script's OnFormInitialize during Load, before the controller decides
        /// whether to show the grid, so the grid may not have been filled yet.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormPurchaseOrderCmd form)
                : base(form)
            {
            }
        }
        /// <summary>
        /// Passed to OnFormClosed after the grid table has been released and the listeners removed.
        /// DBSetting and Command still answer, but the grid has no data source.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormPurchaseOrderCmd form)
                : base(form)
            {
            }
        }
        /// <summary>
        /// Passed to OnFormLoadData after every load attempt. GridDataTable is null if the first
        /// load threw, and it is the earlier table if a later reload threw.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            DataTable myGridDataTable;
            public FormLoadDataEventArgs(FormPurchaseOrderCmd form, DataTable gridDataTable)
                : base(form)
            {
                myGridDataTable = gridDataTable;
            }
            public DataTable GridDataTable
            {
                get
                {
                    return myGridDataTable;
                }
            }
        }

        #region Variable
        /// <summary>
        /// Connection setting used for every command, report, registry, policy and access lookup
        /// this form makes.
        /// </summary>
        private DBSetting myDBSetting;
        private PurchaseOrderCommand myPurchaseOrderCmd;
        /// <summary>
        /// Created once and reused by the instance print and preview handlers, while the static
        /// helpers create their own report object on each call.
        /// </summary>
        private PurchaseOrderListingReport myPurchaseOrderListingReport = null;
        /// <summary>
        /// Table bound to the grid. It is null until the first load, and ShowAllRecords relies on
        /// that to load only the first time the grid panel is shown. FormClosed disposes it and
        /// sets it back to null.
        /// </summary>
        private DataTable myCmdDataTable = null;
        private CommandFormController myCommandFormController = null;
        /// <summary>
        /// Becomes true once the grid asks to reload all columns, and nothing in this form sets it
        /// back, so later refreshes and option changes keep loading the full column list.
        /// </summary>
        private bool myLoadAllColumns = false;
        /// <summary>
        /// Kept so that FormClosed removes exactly the delegate instance the constructor registered
        /// with PurchaseOrderCommand.DataSetUpdate.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        /// <summary>
        /// Started in the constructor and stopped at the end of Load, so the time it measures
        /// covers control creation through the first show of the window.
        /// </summary>
        private Profiler myProfiler;
        /// <summary>
        /// The form runs OnFormInitialize, OnFormLoadData, OnFormClosed, BeforePreviewDocument and
        /// BeforePrintDocument on this object at the matching points.
        /// </summary>
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        #endregion

        #region Constructor
        /// <summary>
        /// Order matters here. InitializeComponent must run before any control is used. myDBSetting
        /// and myUserAuthentication must be set before the controller is built and before
        /// RefreshDesignReport reads them, and the update delegate is registered using myDBSetting.
        /// The tick column, which InitializeComponent turns on, is switched off before the grid is
        /// initialized.
        /// </summary>
        public FormPurchaseOrderCmd(DBSetting dbSetting)
        {
            // The profiler writes to the log path taken from the general settings for this
            // database. It starts before InitializeComponent, so control creation is included in
            // the timing.
            myProfiler = new Profiler("Purchase Order", CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).GetProfilerLogPath());
            myProfiler.Start();
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "PurchaseOrderCommandForm");
            myDBSetting = dbSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            // This command object is shared by the find dialog, the grid loads, AddNew, Edit, View
            // and Delete.
            myPurchaseOrderCmd = PurchaseOrderCommand.Create(dbSetting);
            myPurchaseOrderListingReport = PurchaseOrderListingReport.Create(dbSetting);
            // Registers for notices of saves and deletes on this database. The delegate is stored
            // in a field in the same statement so that the close handler can remove it.
            PurchaseOrderCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(this.UpdateDataSet));
            this.purchaseOrderGrid1.ShowTickColumn = false;
            this.purchaseOrderGrid1.Initialize(dbSetting);
            // Both buttons use the document-style report. The controller receives them below,
            // together with the PrintDocument and PreviewDocument handlers.
            printButton1.ReportType = "Purchase Order Document";
            printButton1.SetDBSetting(myDBSetting);
            previewButton1.ReportType = "Purchase Order Document";
            previewButton1.SetDBSetting(myDBSetting);
            InitCommandFormController(barManager1);
            // Sets the visibility of the design menu items once now. The listener registered next
            // reruns the same method whenever this user's access rights change.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(this.RefreshDesignReport), this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Purchase_Order.htm");
            // Writes an activity entry under document type PO, with both keys set to zero, saying
            // that the logged-in user opened the list window.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting
                , "PO"
                , 0, 0, Localizer.GetString(PurchaseOrderString.OpenedPurchaseOrderListWindow, myUserAuthentication.LoginUserID));
        }

        /// <summary>
        /// Connects the controller to this form. Each event property gets the handler below that
        /// performs the action, and each Set...Control call gives it the link or button for that
        /// action. The form wires no click handlers of its own for these controls, so the
        /// triggering happens inside the controller.
        /// </summary>
        private void InitCommandFormController(BarManager mainMenu)
        {
            myCommandFormController = new CommandFormController(myDBSetting, this, mainMenu);
            myCommandFormController.NewDocumentEvent = new MethodInvoker(NewDocument);
            myCommandFormController.EditDocumentEvent = new MethodInvoker(EditDocument);
            myCommandFormController.ViewDocumentEvent = new MethodInvoker(ViewDocument);
            myCommandFormController.DeleteDocumentEvent = new MethodInvoker(DeleteDocument);
            myCommandFormController.PrintWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(PrintDocument);
            myCommandFormController.PreviewWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(PreviewDocument);
            myCommandFormController.FindEvent = new MethodInvoker(Find);
            myCommandFormController.GeneralPrintEvent = new MethodInvoker(GeneralPrint);
            myCommandFormController.RefreshGridEvent = new MethodInvoker(RefreshGrid);
            // ShowAllRecords takes a bool, so it needs its own delegate type instead of
            // MethodInvoker.
            myCommandFormController.ShowAllRecordsEvent = new ShowAllRecordsDelegate(ShowAllRecords);

            myCommandFormController.SetNewControl(lblNew);
            myCommandFormController.SetFindControl(lblFind);
            myCommandFormController.SetPrintControl(lblPrint);
            myCommandFormController.SetShowAllControl(labelShowGrid);
            myCommandFormController.SetMainGridView(purchaseOrderGrid1.GridView);
            myCommandFormController.SetPreviewWithDefaultReportControl(previewButton1);
            myCommandFormController.SetEditDocumentControl(simpleButtonEdit);
            myCommandFormController.SetViewDocumentControl(simpleButtonView);
            myCommandFormController.SetDeleteDocumentControl(simpleButtonDelete);
            myCommandFormController.SetPrintWithDefaultReportControl(printButton1);
            myCommandFormController.SetRefreshGridControl(simpleButtonRefresh);
            CYDETOR.Controls.Utils.SetHottrackControls(new System.Windows.Forms.Control[] { lblNew, lblFind, lblPrint, labelShowGrid });
        }
        #endregion

        #region Public Static Function
        /// <summary>
        /// Opens the entry form through a ThreadForm. The form type is named by its
        /// assembly-qualified name, and the constructor signature is given as the document's
        /// runtime type, with the document itself as the only argument.
        /// </summary>
        public static void StartEntryForm(PurchaseOrder purchaseOrder)
        {
            new ThreadForm(typeof(FormPurchaseOrderEntry).AssemblyQualifiedName, new Type[] { purchaseOrder.GetType() }, new object[] { purchaseOrder }).Show();
        }

        /// <summary>
        /// Static way to create an order from outside this form. It checks the new-document right
        /// with true as the second argument, where the instance version passes the form, then
        /// creates a fresh command, adds a blank document and opens it. An AppException is shown
        /// with no owner window.
        /// </summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_PO_NEW", true))
            {
                return;
            }

            try
            {
                PurchaseOrder purchaseOrder = PurchaseOrderCommand.Create(dbSetting).AddNew();
                System.Diagnostics.Debug.Assert(purchaseOrder != null);
                StartEntryForm(purchaseOrder);
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(null, (e).Message);
            }
        }

        /// <summary>
        /// Opens an existing order by key after the view-right check. A null from View means there
        /// is no record with that key, and it is reported as a plain message rather than as an
        /// error.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_PO_VIEW", true))
            {
                return;
            }

            try
            {
                PurchaseOrder po = PurchaseOrderCommand.Create(dbSetting).View(docKey);
                if (po == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(PurchaseOrderStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    System.Diagnostics.Debug.Assert(po != null);
                    StartEntryForm(po);
                }
            }
            catch (AppException e) 
            {
                AppMessage.ShowErrorMessage(null, (e).Message);
            }
        }

        /// <summary>
        /// Resolves a document number to its key with a parameterized query on PO.DocNo, then hands
        /// over to the key overload, which does the access check. An unknown number gives an error
        /// that names the number, and no view is attempted.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, string docNo)
        {
            object result = dbSetting.ExecuteScalar("SELECT DocKey FROM PO WHERE DocNo=?", docNo);
            if (result == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(PurchaseOrderStringId.ErrorMessage_UnableToViewPO, docNo));
                return;
            }
            long docKey = (long)result;
            ViewDocument(dbSetting, docKey);
        }

        /// <summary>
        /// Prints one order without the list form and has two gates. The print right is always
        /// checked. When the printed-document policy is on and the document has a print count above
        /// zero, the reprint right is checked as well. Because of the &amp;&amp; order, the count
        /// is queried only when the policy is on. For example, with the policy on, a count of 2 and
        /// no reprint right, the method returns without printing.
        /// </summary>
        public static void PrintDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_PO_DOC_REPORT_PRINT", true))
            {
                return;
            }

            if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(dbSetting, "PO", docKey) > 0
                && !CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_PRINT", Localizer.GetString(BaseStringId.AuditTrail_Message_PrintAlreadyPrintedDocument)))
            {
                return;
            }

            try
            {
                PurchaseOrderListingReport purchaseOrderRpt = PurchaseOrderListingReport.Create(dbSetting);               
                // The number is read only to title the report. If the key no longer exists,
                // nothing is printed and no message is shown.
                object result = dbSetting.ExecuteScalar("SELECT DocNo FROM PO WHERE DocKey=?", docKey);
                if (result != null)
                {
                    // The report info carries the print and export right names, and gives the
                    // report tool the document type, the key and PO as the table whose print count
                    // it updates.
                    CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(PurchaseOrderString.PurchaseOrder, result.ToString())
                        , "INV_PURCHASE_PO_DOC_REPORT_PRINT"
                        , "INV_PURCHASE_PO_DOC_REPORT_EXPORT"
                        , "");
                    reportInfo.DocType = "PO";
                    reportInfo.DocKey = docKey;
                    reportInfo.UpdatePrintCountTableName = "PO";
                    CYDETOR.TelroNex.Report.ReportTool.PrintReport("Purchase Order Document", purchaseOrderRpt.GetReportDataSource(docKey), dbSetting, useDefaultReport, purchaseOrderRpt.GetBasicReportOption(), reportInfo);
                }

            }
            catch (AppException ex)
            {                                
                AppMessage.ShowErrorMessage((ex).Message);
            }
        }

        /// <summary>
        /// Same number-to-key lookup as the view overload, but with the print error text.
        /// </summary>
        public static void PrintDocument(DBSetting dbSetting, string docNo, bool useDefaultReport)
        {
            object result = dbSetting.ExecuteScalar("SELECT DocKey FROM PO WHERE DocNo=?", docNo);
            if (result == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(PurchaseOrderStringId.ErrorMessage_UnableToPrintPO, docNo));
                return;
            }
            long docKey = (long)result;
            PrintDocument(dbSetting, docKey, useDefaultReport);
        }

        /// <summary>
        /// Same gates as the static PrintDocument, using the preview rights. The preview also
        /// attaches the document's e-mail and fax details, which the static print path does not
        /// set.
        /// </summary>
        public static void PreviewDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_PO_DOC_REPORT_PREVIEW", true))
            {
                return;
            }

            if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(dbSetting, "PO", docKey) > 0
                && !CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.AuditTrail_Message_PreviewAlreadyPrintedDocument)))
            {
                return;
            }

            try
            {
                PurchaseOrderListingReport purchaseOrderRpt = PurchaseOrderListingReport.Create(dbSetting);
                
                object result = dbSetting.ExecuteScalar("SELECT DocNo FROM PO WHERE DocKey=?", docKey);
                if (result != null)
                {
                    CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(PurchaseOrderString.PurchaseOrder, result.ToString()), "INV_PURCHASE_PO_DOC_REPORT_PRINT", "INV_PURCHASE_PO_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "PO";
                    reportInfo.DocKey = docKey;
                    reportInfo.UpdatePrintCountTableName = "PO";
                    CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(docKey, "PO", false, dbSetting);
                    reportInfo.EmailAndFaxInfo = emailAndFaxInfo;
                    // This static path runs no script hooks and attaches no before-print or
                    // before-export checks, unlike the instance PreviewDocument.
                    CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Purchase Order Document", purchaseOrderRpt.GetReportDataSource(docKey), dbSetting, useDefaultReport, false, purchaseOrderRpt.GetBasicReportOption(), reportInfo);
                }
            }
            catch (AppException e)
            {                
                AppMessage.ShowErrorMessage((e).Message);
            }
        }

        /// <summary>
        /// Number-to-key lookup for preview, with its own error text.
        /// </summary>
        public static void PreviewDocument(DBSetting dbSetting, string docNo, bool useDefaultReport)
        {
            object result = dbSetting.ExecuteScalar("SELECT DocKey FROM PO WHERE DocNo=?", docNo);
            if (result == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(PurchaseOrderStringId.ErrorMessage_UnableToPreviewPO, docNo));
                return;
            }
            long docKey = (long)result;
            PreviewDocument(dbSetting, docKey, useDefaultReport);
        }

        /// <summary>
        /// Loads a document kept in the KIV folder by key and opens it in the entry form. No access
        /// check is made here, and a null result is reported as a missing record.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            try
            {
                PurchaseOrder po = (PurchaseOrder)PurchaseOrderCommand.Create(dbSetting).LoadFromKIVFolder(docKey);
                if (po == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(PurchaseOrderStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(po);
                }
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage((e).Message);
                // Only an InvalidDocStructureException deletes the stored temporary document,
                // after its message has been shown. Any other AppException leaves the stored copy
                // in place.
                if (e is InvalidDocStructureException)
                {
                    CYDETOR.TelroNex.Common.TempDocument.Delete(dbSetting, docKey);
                }
            }
        }

        #endregion

        #region Load handling
        /// <summary>
        /// Saves the show-at-startup choice to the database registry each time the box changes.
        /// Load reads the same registry ID to set the box and to decide whether to show the grid.
        /// </summary>
        private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            CYDETOR.Data.DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            CYDETOR.TelroNex.RegistryID.CommandFormStartupID.PurchaseOrderCommandFormStartupID regID
				= new CYDETOR.TelroNex.RegistryID.CommandFormStartupID.PurchaseOrderCommandFormStartupID();
            regID.NewValue = chkEdtShowAtStartup.Checked;
            dbReg.SetValue(regID);
		}

		/// <summary>
		/// Runs once when the form loads. It restores the per-user load-data option, falling back
		/// to a default object when none is saved, and does this before ShowAll, which can trigger
		/// the first grid load.
		/// </summary>
		private void FormPurchaseOrderCmd_Load(object sender, EventArgs e)
		{
            // The format call produces the name POLoadDataOption.Setting, which is the same name
            // the load-data option dialog is opened with.
            myPurchaseOrderCmd.CmdFormStartupSetting = (CmdFormStartupSetting)TelroNex.PersistenceUtil.LoadUserSetting(string.Format("{0}LoadDataOption.Setting", "PO"));
            if (myPurchaseOrderCmd.CmdFormStartupSetting == null)
            {
                myPurchaseOrderCmd.CmdFormStartupSetting = new CmdFormStartupSetting();
            }

            // One registry value decides both the initial state of the check box and whether
            // ShowAll shows the grid when the window opens.
            bool showAtStartup = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.CommandFormStartupID.PurchaseOrderCommandFormStartupID());
            chkEdtShowAtStartup.Checked = showAtStartup;
            chkEdtShowAtStartup.CheckedChanged += new EventHandler(chkEdtShowAtStartup_CheckedChanged);
            
            // The script's initialize hook runs before ShowAll, so it gets the form before the
            // grid is first filled.
            FormInitialize();
            myCommandFormController.ShowAll(showAtStartup);
            // Stops the profiler started in the constructor and logs the time under a localized
            // label.
            myProfiler.Stop(Localizer.GetString(PurchaseOrderStringId.Code_OpenMainListingWindow));
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// The grid raises this when it needs every column. The flag stays set for all later
        /// refreshes, and the data is reloaded straight away.
        /// </summary>
        private void ReloadAllColumns(object sender, System.EventArgs e)
        {
            myLoadAllColumns = true;
            SetupDataSource(true);
        }
        private void RefreshGrid()
        {
            SetupDataSource(myLoadAllColumns);
        }
        /// <summary>
        /// Called by the controller to show or hide the grid panel. Data is loaded only the first
        /// time the panel becomes visible, so hiding and showing it again keeps the current table
        /// without a reload.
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
        /// Gets the column list from the grid (all columns, or the grid's default set), loads the
        /// master rows, passes the DocDate column to CommonFunction.GenerateMonthYear and rebinds
        /// the grid. An AppException is shown, and the grid then keeps its earlier binding. The
        /// load-data script hook runs either way.
        /// </summary>
        private void SetupDataSource(bool isLoadAllColumn)
        {
            try
            {
                String strColumnList = purchaseOrderGrid1.BuildSQLColumnList(isLoadAllColumn);

                myCmdDataTable = myPurchaseOrderCmd.LoadAllMasterData(strColumnList, false);

                CommonFunction.GenerateMonthYear(myCmdDataTable, "DocDate");
                                
                purchaseOrderGrid1.DataSource = myCmdDataTable;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage((ex).Message);
            }

            FormLoadDataEventArgs e = new FormLoadDataEventArgs(this, myCmdDataTable);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Releases in this order: unbind the grid, then clear and dispose the table, so the grid
        /// never holds a disposed table. It then removes the update delegate so that saves
        /// elsewhere stop calling into this form, and cleans up the controller. Each step sets its
        /// field to null, so a repeated close skips that step. The script's closed hook runs last.
        /// </summary>
        private void FormPurchaseOrderCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (myCmdDataTable != null)
            {
                purchaseOrderGrid1.DataSource = null;
                myCmdDataTable.Clear();
                myCmdDataTable.Dispose();
                myCmdDataTable = null;
            }

            if (myUpdateDataSetDelegate != null)
            {
                PurchaseOrderCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }

            if (myCommandFormController != null)
            {
                myCommandFormController.Cleanup();
                myCommandFormController = null;
            }

            FormClosedEventArgs fe = new FormClosedEventArgs(this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { fe.GetType() }, new object[] { fe });
        }
        #endregion

        /// <summary>
        /// Returns the DocKey of the focused row and fills docNo for messages, or returns -1. A
        /// negative row handle, meaning no row or a DevExpress group row, shows a not-selected
        /// message. A non-negative handle with no data row returns -1 without a message. When DocNo
        /// was not loaded, docNo becomes text such as "(Internal DocKey=42)".
        /// </summary>
        private long GetSelectedDocKey(ref string docNo)
        {
            int rowHandle = purchaseOrderGrid1.GridView.FocusedRowHandle;
            if (rowHandle >= 0)
            {
                DataRow dr = purchaseOrderGrid1.GetFocusedDataRow();
                if (dr != null)
                {
                    if (dr.Table.Columns.Contains("DocNo"))
                        docNo = dr["DocNo"].ToString();
                    else
                        docNo = "(Internal DocKey=" + dr["DocKey"].ToString() + ")";
                    return CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                AppMessage.ShowMessage(this, Localizer.GetString(PurchaseOrderStringId.ErrorMessage_RecordDoesNotSelected));
                return -1;
            }
        }

        /// <summary>
        /// Updates the bound table in place when an order is saved or deleted anywhere on this
        /// database, so no full reload is needed. Rows are matched through the table's primary key,
        /// so a table without one is left alone. The document key comes from the first row of the
        /// data set's Master table.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        { 
            DataTable grid = (DataTable)purchaseOrderGrid1.DataSource;

            // don't have primary key
            if (grid == null || grid.PrimaryKey.Length == 0)
                return;

            DataTable masterTable = ds.Tables["Master"];
            long docKey = CYDETOR.Data.Convert.ToInt64(masterTable.Rows[0]["DocKey"]);

            // Find searches the primary key for the DocKey value. A null result means the document
            // is not in the grid yet.
            DataRow gridRow = grid.Rows.Find(docKey);

            if (action == AsyncDataSetUpdateAction.Save)
            {
                // addnew or modify
                if (gridRow == null)
                {
                    // A new document gets a detached row, which is filled in below and only then
                    // added to the table.
                    gridRow = grid.NewRow();
                }

                // Copies only the columns that both tables share, matched by name. For example, if
                // the grid has DocKey, DocNo and Total but Master has only DocKey and DocNo, then
                // Total keeps its value, which is null on a new row.
                for (int i = 0; i < gridRow.Table.Columns.Count; i++)
                {
                    DataColumn dataColumn = gridRow.Table.Columns[i];
                    int masterTableColumnIndex = masterTable.Columns.IndexOf(dataColumn.ColumnName);
                    if (masterTableColumnIndex >= 0)
                        gridRow[dataColumn] = masterTable.Rows[0][masterTableColumnIndex];
                }

                gridRow.EndEdit();

                // Only a row made by NewRow is still Detached. An existing row is already in the
                // table and must not be added twice.
                if (gridRow.RowState == DataRowState.Detached)
                    grid.Rows.Add(gridRow);

                // update from doc
                myPurchaseOrderCmd.GenerateTransferFromForOneDocument(grid, docKey);

                // sync the focused row if grid has
                for (int i = 0; i < purchaseOrderGrid1.GridView.RowCount; i++)
                {
                    // Walks the view's rows by handle, with the loop index as the handle, and
                    // focuses the first row whose DocKey matches the saved document.
                    DataRow dr = purchaseOrderGrid1.GridView.GetDataRow(i);
                    if (dr != null && CYDETOR.Data.Convert.ToInt64(dr["DocKey"]) == docKey)
                    {
                        purchaseOrderGrid1.GridView.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else
            {
                // delete
                if (gridRow != null)
                    gridRow.Delete();

                // Any action other than Save is handled as a delete. AcceptChanges commits the
                // deletion so the row leaves the table rather than staying in the Deleted state,
                // and it also commits any other pending changes in the table.
                grid.AcceptChanges();
            }
        }
        #region Command
        #region UIAccessRight
        
        /// <summary>
        /// Shows or hides the design menu items according to the report-design right. The detail
        /// items also need an edition that is not express, and either POS stock turned off or
        /// purchase turned on. For example, with the right, a full edition, POS stock on and
        /// purchase off, the three plain items show and both detail items are hidden.
        /// </summary>
        private void RefreshDesignReport()
        {
            // GeneralPrint makes the same edition and module choice to decide between its short
            // and full lists of reports.
            bool listingAccessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            bool detailedListingAccessible = listingAccessible
                && !ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has
                && (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable || ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable);

            bbiDesignDocStyle.Visibility = listingAccessible ? BarItemVisibility.Always : BarItemVisibility.Never;
            bbiDesignList.Visibility = listingAccessible ? BarItemVisibility.Always : BarItemVisibility.Never;
            bbiDesignDetailList.Visibility = detailedListingAccessible ? BarItemVisibility.Always : BarItemVisibility.Never;
            bbiDesignOutstandingList.Visibility = listingAccessible ? BarItemVisibility.Always : BarItemVisibility.Never;
            bbiDesignDetailOutstanding.Visibility = detailedListingAccessible ? BarItemVisibility.Always : BarItemVisibility.Never;
        }
        #endregion

        #region Report

        /// <summary>
        /// Each design method opens the designer for one named report type. This first name is the
        /// one the print and preview paths also use.
        /// </summary>
        private void DesignDocumentStyleReport()
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Purchase Order Document", myDBSetting);
        }

        private void DesignDocumentListingStyleReport()
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Purchase Order Listing", myDBSetting);
        }

        private void DesignDetailListingReport()
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Purchase Order Detail Listing", myDBSetting);
        }

        private void DesignOutStandingDocumentListingStyleReport()
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Outstanding Purchase Order", myDBSetting);
        }

        private void DesignOutStandingDocumentDetailListingStyleReport()
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Detail Outstanding Purchase Order", myDBSetting);
        }

        /// <summary>
        /// Shows the basic report option dialog on the command's option object, then saves that
        /// object whatever the result of the dialog.
        /// </summary>
        private void ReportOption()
        {
            FormBasicReportOption.ShowReportOption(myPurchaseOrderCmd.ReportOption);
            myPurchaseOrderCmd.SaveReportOption();
        }

        #endregion

        #region Button

        /// <summary>
        /// Instance version of the static NewDocument, which uses this form as the owner for the
        /// access check and for the error. The entry form opens only when AddNew returned a
        /// document.
        /// </summary>
        private void NewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_NEW", this))
            {
                return;
            }

            PurchaseOrder purchaseOrder = null;
            try
            {
                purchaseOrder = myPurchaseOrderCmd.AddNew();
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(this, (e).Message);
            }

            if (purchaseOrder != null)                
                StartEntryForm(purchaseOrder);
        }

        /// <summary>
        /// Edits the focused row after two checks: the edit right, and, for a printed document
        /// under the printed-document policy, the printed-edit right. Nothing happens when no data
        /// row is focused, and no message is shown.
        /// </summary>
        private void EditDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_EDIT", this))
            {
                return;
            }

            int rowHandle = purchaseOrderGrid1.GridView.FocusedRowHandle;

            if (rowHandle >= 0)
            {
                DataRow dr = purchaseOrderGrid1.GetFocusedDataRow();

                if (dr != null)
                {
                    long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);

                    // The print count is queried only when the policy is on, and the printed-edit
                    // right is checked only when the count is above zero.
                    if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                        && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "PO", docKey) > 0
                        && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.AuditTrail_Message_EditAlreadyPrintedDocument)))
                    {
                        return;
                    }
                    Edit(docKey);
                }
            }
        }

        /// <summary>
        /// Only the view right is checked, and print status plays no part in viewing.
        /// </summary>
        private void ViewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_VIEW", this))
            {
                return;
            }

            int rowHandle = purchaseOrderGrid1.GridView.FocusedRowHandle;

            if (rowHandle >= 0)
            {
                DataRow dr = purchaseOrderGrid1.GetFocusedDataRow();

                if (dr != null)
                {
                    long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);

                    View(docKey);
                }
            }
        }

        /// <summary>
        /// Deletes the focused order after the delete right, the printed-delete right where it
        /// applies, and a confirmation that names the document number. The database delete runs
        /// first, and only then is the local grid row marked. A DBConcurrencyException is reported
        /// as the document not being found.
        /// </summary>
        private void DeleteDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_DELETE", this))
            {
                return;
            }

            purchaseOrderGrid1.EndEdit();

            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                        && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "PO", docKey) > 0
                        && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.AuditTrail_Message_DeleteAlreadyPrintedDocument)))
                {
                    return;
                }

                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(PurchaseOrderStringId.ConfirmMessage_DeletePO, docNo)))
                {
                    try
                    {
                        myPurchaseOrderCmd.Delete(docKey);

                        // Rows.Find uses the table's primary key. The row is only marked Deleted
                        // here and is not accepted.
                        DataRow dr = myCmdDataTable.Rows.Find(docKey);
                        if (dr != null)
                        {
                            dr.Delete();
                        }
                        AppMessage.ShowMessage(Localizer.GetString(PurchaseOrderStringId.ShowMessage_DeletedSuccessfully));
                    }
                    catch (DBConcurrencyException)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(PurchaseOrderStringId.ErrorMessage_UnableToFindDocument));
                    }
                    catch (AppException e)
                    {
                        AppMessage.ShowErrorMessage(this, (e).Message);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the static version, the row is resolved before the access checks, so with nothing
        /// selected the user gets the selection message rather than an access check. After the
        /// rights pass, the before-print script can still cancel.
        /// </summary>
        private void PrintDocument(bool defaultReport)
        {
            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_DOC_REPORT_PRINT", this))
                {
                    return;
                }

                if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                       && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "PO", docKey) > 0
                       && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.AuditTrail_Message_PrintAlreadyPrintedDocument)))
                {
                    return;
                }

                // The title uses the docNo read from the grid, or the internal-key text when DocNo
                // was not loaded.
                CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(PurchaseOrderString.PurchaseOrder, docNo), "INV_PURCHASE_PO_DOC_REPORT_PRINT", "INV_PURCHASE_PO_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "PO";
                reportInfo.DocKey = docKey;
                reportInfo.UpdatePrintCountTableName = "PO";
                if (!RunBeforePrintScript(reportInfo))
                {
                    return;
                }

                CYDETOR.TelroNex.Report.ReportTool.PrintReport("Purchase Order Document", myPurchaseOrderListingReport.GetReportDataSource(docKey), myDBSetting, defaultReport, myPurchaseOrderListingReport.GetBasicReportOption(), reportInfo);
            }
        }

        /// <summary>
        /// Preview adds two handlers on the report info's before-print and before-export events.
        /// The result of the script's BeforePreviewDocument hook is stored in reportInfo.Tag, so
        /// those handlers can later read its AllowPrint and AllowExport flags.
        /// </summary>
        private void PreviewDocument(bool defaultReport)
        {
            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_DOC_REPORT_PREVIEW", this))
                {
                    return;
                }

                if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                    && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "PO", docKey) > 0
                    && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.AuditTrail_Message_PreviewAlreadyPrintedDocument)))
                {
                    return;
                }

                CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(PurchaseOrderString.PurchaseOrder, docNo), "INV_PURCHASE_PO_DOC_REPORT_PRINT", "INV_PURCHASE_PO_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "PO";
                reportInfo.DocKey = docKey;
                reportInfo.UpdatePrintCountTableName = "PO";
                reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(docKey, "PO", false, myDBSetting);
                reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);

                BeforePreviewDocumentEventArgs e = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });
                reportInfo.Tag = e;
                // When the script clears AllowPreview, the preview is skipped without any message.
                if (e.AllowPreview)
                    CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Purchase Order Document", myPurchaseOrderListingReport.GetReportDataSource(docKey), myDBSetting, defaultReport, false, myPurchaseOrderListingReport.GetBasicReportOption(), reportInfo);
            }
        }

        /// <summary>
        /// Three gates, checked in order: the preview script's AllowPrint, then the before-print
        /// script, then the reprint right for printed documents. The first one that fails stops the
        /// print.
        /// </summary>
        private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            // Tag is set in PreviewDocument before the preview opens, so this cast expects a
            // report that was started there.
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;
            if (!RunBeforePrintScript(reportInfo))
                return false;
            if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "PO", reportInfo.DocKey) > 0
                && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.AuditTrail_Message_PrintAlreadyPrintedDocument)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the script's BeforePrintDocument hook with the report info's e-mail and fax details
        /// and key, and returns its AllowPrint flag. The direct print path sets no e-mail or fax
        /// details before calling this.
        /// </summary>
        private bool RunBeforePrintScript(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            BeforePrintDocumentEventArgs e = new BeforePrintDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
            myScriptObject.RunMethod("BeforePrintDocument", new Type[] { e.GetType() }, new object[] { e });
            return e.AllowPrint;
        }

        /// <summary>
        /// Export has no script hook of its own. Only the preview script's AllowExport flag and the
        /// printed-export right apply.
        /// </summary>
        private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;
            if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "PO", reportInfo.DocKey) > 0
                && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.AuditTrail_Message_ExportAlreadyPrintedDocument)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The find dialog works on this form's command object and is disposed once it closes.
        /// </summary>
        private void Find()
        {
            using (FormPurchaseOrderFind form = new FormPurchaseOrderFind(myPurchaseOrderCmd))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Offers listing reports and prints the one chosen by index. Express editions, and setups
        /// with POS stock on and purchase off, get two choices: listing and outstanding. Others get
        /// four, adding detail listing and outstanding detail. The same index means different
        /// reports in the two branches; for example, 1 is outstanding in the short list but detail
        /// listing in the full one.
        /// </summary>
        private void GeneralPrint()
        {            
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has
                || (ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable && !ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable))
            {
                // reportType is the index of the chosen caption. Any index not handled below
                // prints nothing.
                int reportType = FormSelectListingReportType.SelectListingReportType(new string[] { Localizer.GetString(PurchaseOrderStringId.Code_Batch_PrintPurchaseOrderListing),
                    Localizer.GetString(PurchaseOrderStringId.Code_PrintOutstandingPurchaseOrderListing) });

                if (reportType == 0)
                {
                    CYDETOR.TelroNex.Controller.CommandCenter.PrintPOListing();
                }                
                else if (reportType == 1)
                {
                    CYDETOR.TelroNex.Controller.CommandCenter.PrintOutstandingPO();
                }                
            }
            else
            {
                int reportType = FormSelectListingReportType.SelectListingReportType(new string[] { Localizer.GetString(PurchaseOrderStringId.Code_Batch_PrintPurchaseOrderListing), 
                Localizer.GetString(PurchaseOrderStringId.Code_PrintPurchaseOrderDetailListing), 
                Localizer.GetString(PurchaseOrderStringId.Code_PrintOutstandingPurchaseOrderListing), 
                Localizer.GetString(PurchaseOrderStringId.Code_PrintOutstandingPurchaseOrderDetailListing) });

                if (reportType == 0)
                {
                    CYDETOR.TelroNex.Controller.CommandCenter.PrintPOListing();
                }
                else if (reportType == 1)
                {
                    CYDETOR.TelroNex.Controller.CommandCenter.PrintPODetailListing();
                }
                else if (reportType == 2)
                {
                    CYDETOR.TelroNex.Controller.CommandCenter.PrintOutstandingPO();
                }
                else if (reportType == 3)
                {
                    CYDETOR.TelroNex.Controller.CommandCenter.PrintOutstandingPODetail();
                }
            }            
        }
        #endregion

        #region Main Data Handling

        /// <summary>
        /// Loads the order for editing. A null result or an AppException leaves po null, and
        /// nothing opens.
        /// </summary>
        private void Edit(long dockey)
        {
            PurchaseOrder po = null;
            try
            {
                po = myPurchaseOrderCmd.Edit(dockey);

                if (po == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(PurchaseOrderStringId.ErrorMessage_RecordDoesNotExist));
                }
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(this, (e).Message);
            }

            if (po != null)
            {
                if (po.ToDocType.ToString().Length > 0)
                {
                    // When the system option is in use, it alone decides: a setting that disallows
                    // editing blocks it with an error, and no access right overrides that.
                    // Otherwise the transferred-items edit right is checked.
                    if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseOrderSystemOptionPolicy.UseCanEditTransferredDocumentsInOption)
                    {
                        if (!CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseOrderSystemOptionPolicy.CanEditTransferredDocuments)
                        {

                            AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.AuditTrail_Message_EditTransferredDocumentItems));
                            return;
                        }
                    }
                    else if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_EDIT_TRANSFERRED_ITEMS", Localizer.GetString(BaseStringId.AuditTrail_Message_EditTransferredDocumentItems)))
                    {
                        return;
                    }
                }
                StartEntryForm(po);
            }
        }

        /// <summary>
        /// Same load pattern as Edit, but without the transferred-document rules.
        /// </summary>
        private void View(long dockey)
        {
            PurchaseOrder po = null;
            try
            {
                po = myPurchaseOrderCmd.View(dockey);

                if (po == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(PurchaseOrderStringId.ErrorMessage_RecordDoesNotExist));
                }
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(this, (e).Message);
            }

            if (po != null)
            {           
                StartEntryForm(po);
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Opens the load-data option dialog on the setting name that Load reads. On OK, the new
        /// setting goes to the command and the grid reloads in the current column mode.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FormLoadDataOption form = new FormLoadDataOption(string.Format("{0}LoadDataOption.Setting", "PO")))
            {
                form.ShowDialog();
                if (form.DialogResult == DialogResult.OK)
                {
                    myPurchaseOrderCmd.CmdFormStartupSetting = form.CmdFormStartupSetting;
                    SetupDataSource(myLoadAllColumns);
                }
            }
        }

        /// <summary>
        /// Draws the group panel text of the grid through the shared helper, for document type PO.
        /// </summary>
        private void purchaseOrderGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CYDETOR.TelroNex.Invoicing.GridViewHelper.DrawGroupPanelCommandFormString(sender, e, false, "PO", myDBSetting);
        }

        /// <summary>
        /// Opens the report control settings for the PO document type.
        /// </summary>
        private void barBtnDocStyleReportControl_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FormDocumentReportControlSetting form = new FormDocumentReportControlSetting(myDBSetting, "PO"))
            {
                form.ShowDialog();
            }
        }

        #region Router
        /// <summary>
        /// The menu handlers from here on only forward to the design and report-option methods
        /// above.
        /// </summary>
        private void bbiDocStyle_ItemClick(object sender, ItemClickEventArgs e)
        {
            DesignDocumentStyleReport();
        }

        private void bbiDesignList_ItemClick(object sender, ItemClickEventArgs e)
        {
            DesignDocumentListingStyleReport();
        }

        private void bbiDesignDetailListing_ItemClick(object sender, ItemClickEventArgs e)
        {
            DesignDetailListingReport();
        }

        private void bbiDesignOutstandList_ItemClick(object sender, ItemClickEventArgs e)
        {
            DesignOutStandingDocumentListingStyleReport();
        }

        private void bbiDesignDetailOut_ItemClick(object sender, ItemClickEventArgs e)
        {
            DesignOutStandingDocumentDetailListingStyleReport();
        }

        private void bbiReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReportOption();
        }
        #endregion

        #region Designer
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem bbiDesignDetailList;
        private DevExpress.XtraBars.BarButtonItem bbiDesignDetailOutstanding;
        private DevExpress.XtraBars.BarButtonItem bbiDesignDocStyle;
        private DevExpress.XtraBars.BarButtonItem bbiDesignList;
        private DevExpress.XtraBars.BarButtonItem bbiDesignOutstandingList;
        private DevExpress.XtraBars.BarButtonItem bbiReport;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraEditors.CheckEdit chkEdtShowAtStartup;
        private DevExpress.XtraEditors.HyperLinkEdit lblFind;
        private DevExpress.XtraEditors.HyperLinkEdit lblNew;
        private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
        private DevExpress.XtraEditors.PanelControl panelCmd;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraEditors.SimpleButton simpleButtonEdit;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRefresh;
        private DevExpress.XtraEditors.SimpleButton simpleButtonView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelShowGrid;
        private PurchaseOrderGrid purchaseOrderGrid1;
        private DevExpress.XtraBars.BarButtonItem barBtnDocStyleReportControl;

        /// <summary>
        /// Disposes the components held in the container, then lets the base form dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the panels, grid, buttons and menus, applies their localized layout from
        /// resources, and wires the grid, check box, menu and form events. The print and preview
        /// buttons start with empty report types, which the constructor then fills in.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPurchaseOrderCmd));
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.purchaseOrderGrid1 = new PurchaseOrderGrid();
            this.chkEdtShowAtStartup = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonEdit = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonView = new DevExpress.XtraEditors.SimpleButton();
            this.panelCmd = new DevExpress.XtraEditors.PanelControl();
            this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
            this.labelShowGrid = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.bbiDesignDocStyle = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDesignList = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDesignDetailList = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDesignOutstandingList = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDesignDetailOutstanding = new DevExpress.XtraBars.BarButtonItem();
            this.bbiReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDocStyleReportControl = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).BeginInit();
            this.panelCmd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.printButton1);
            this.panelGrid.Controls.Add(this.previewButton1);
            this.panelGrid.Controls.Add(this.purchaseOrderGrid1);
            this.panelGrid.Controls.Add(this.chkEdtShowAtStartup);
            this.panelGrid.Controls.Add(this.simpleButtonEdit);
            this.panelGrid.Controls.Add(this.simpleButtonDelete);
            this.panelGrid.Controls.Add(this.simpleButtonRefresh);
            this.panelGrid.Controls.Add(this.simpleButtonView);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // printButton1
            // 
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            // 
            // previewButton1
            // 
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            // 
            // purchaseOrderGrid1
            // 
            resources.ApplyResources(this.purchaseOrderGrid1, "purchaseOrderGrid1");
            this.purchaseOrderGrid1.Name = "purchaseOrderGrid1";
            this.purchaseOrderGrid1.ShowTickColumn = true;
            this.purchaseOrderGrid1.TickColumnFieldName = "";
            this.purchaseOrderGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.purchaseOrderGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.purchaseOrderGrid1_DrawGroupPanelEvent);
            // 
            // chkEdtShowAtStartup
            // 
            resources.ApplyResources(this.chkEdtShowAtStartup, "chkEdtShowAtStartup");
            this.chkEdtShowAtStartup.Name = "chkEdtShowAtStartup";
            this.chkEdtShowAtStartup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.BackColor")));
            this.chkEdtShowAtStartup.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtShowAtStartup.Properties.Caption = resources.GetString("chkEdtShowAtStartup.Properties.Caption");
            this.chkEdtShowAtStartup.CheckedChanged += new System.EventHandler(this.chkEdtShowAtStartup_CheckedChanged);
            // 
            // simpleButtonEdit
            // 
            resources.ApplyResources(this.simpleButtonEdit, "simpleButtonEdit");
            this.simpleButtonEdit.Name = "simpleButtonEdit";
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("simpleButtonDelete.Appearance.ForeColor")));
            this.simpleButtonDelete.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.simpleButtonDelete, "simpleButtonDelete");
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            // 
            // simpleButtonRefresh
            // 
            resources.ApplyResources(this.simpleButtonRefresh, "simpleButtonRefresh");
            this.simpleButtonRefresh.Name = "simpleButtonRefresh";
            // 
            // simpleButtonView
            // 
            resources.ApplyResources(this.simpleButtonView, "simpleButtonView");
            this.simpleButtonView.Name = "simpleButtonView";
            // 
            // panelCmd
            // 
            this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCmd.Controls.Add(this.lblFind);
            this.panelCmd.Controls.Add(this.lblPrint);
            this.panelCmd.Controls.Add(this.lblNew);
            this.panelCmd.Controls.Add(this.labelShowGrid);
            this.panelCmd.Controls.Add(this.label1);
            resources.ApplyResources(this.panelCmd, "panelCmd");
            this.panelCmd.Name = "panelCmd";
            // 
            // lblFind
            // 
            resources.ApplyResources(this.lblFind, "lblFind");
            this.lblFind.Name = "lblFind";
            this.lblFind.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblFind.Properties.Appearance.BackColor")));
            this.lblFind.Properties.Appearance.Options.UseBackColor = true;
            this.lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblFind.Properties.LinkColor = System.Drawing.Color.Black;
            // 
            // lblPrint
            // 
            resources.ApplyResources(this.lblPrint, "lblPrint");
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPrint.Properties.Appearance.BackColor")));
            this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
            this.lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblPrint.Properties.LinkColor = System.Drawing.Color.Black;
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Name = "lblNew";
            this.lblNew.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.Appearance.BackColor")));
            this.lblNew.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblNew.Properties.LinkColor = System.Drawing.Color.DarkGoldenrod;
            // 
            // labelShowGrid
            // 
            resources.ApplyResources(this.labelShowGrid, "labelShowGrid");
            this.labelShowGrid.BackColor = System.Drawing.Color.Transparent;
            this.labelShowGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelShowGrid.ForeColor = System.Drawing.Color.Black;
            this.labelShowGrid.Name = "labelShowGrid";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(115)))), ((int)(((byte)(250)))));
            this.label1.Name = "label1";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.bbiDesignDocStyle,
            this.bbiDesignList,
            this.bbiDesignDetailList,
            this.bbiDesignOutstandingList,
            this.bbiDesignDetailOutstanding,
            this.bbiReport,
            this.barSubItem2,
            this.barButtonItem1,
            this.barBtnDocStyleReportControl});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 10;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesignDocStyle),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesignList),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesignDetailList),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesignOutstandingList, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesignDetailOutstanding),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiReport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDocStyleReportControl)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // bbiDesignDocStyle
            // 
            resources.ApplyResources(this.bbiDesignDocStyle, "bbiDesignDocStyle");
            this.bbiDesignDocStyle.Id = 1;
            this.bbiDesignDocStyle.Name = "bbiDesignDocStyle";
            this.bbiDesignDocStyle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDocStyle_ItemClick);
            // 
            // bbiDesignList
            // 
            resources.ApplyResources(this.bbiDesignList, "bbiDesignList");
            this.bbiDesignList.Id = 2;
            this.bbiDesignList.Name = "bbiDesignList";
            this.bbiDesignList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignList_ItemClick);
            // 
            // bbiDesignDetailList
            // 
            resources.ApplyResources(this.bbiDesignDetailList, "bbiDesignDetailList");
            this.bbiDesignDetailList.Id = 3;
            this.bbiDesignDetailList.Name = "bbiDesignDetailList";
            this.bbiDesignDetailList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignDetailListing_ItemClick);
            // 
            // bbiDesignOutstandingList
            // 
            resources.ApplyResources(this.bbiDesignOutstandingList, "bbiDesignOutstandingList");
            this.bbiDesignOutstandingList.Id = 4;
            this.bbiDesignOutstandingList.Name = "bbiDesignOutstandingList";
            this.bbiDesignOutstandingList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignOutstandList_ItemClick);
            // 
            // bbiDesignDetailOutstanding
            // 
            resources.ApplyResources(this.bbiDesignDetailOutstanding, "bbiDesignDetailOutstanding");
            this.bbiDesignDetailOutstanding.Id = 5;
            this.bbiDesignDetailOutstanding.Name = "bbiDesignDetailOutstanding";
            this.bbiDesignDetailOutstanding.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignDetailOut_ItemClick);
            // 
            // bbiReport
            // 
            resources.ApplyResources(this.bbiReport, "bbiReport");
            this.bbiReport.Id = 6;
            this.bbiReport.Name = "bbiReport";
            this.bbiReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiReport_ItemClick);
            // 
            // barBtnDocStyleReportControl
            // 
            resources.ApplyResources(this.barBtnDocStyleReportControl, "barBtnDocStyleReportControl");
            this.barBtnDocStyleReportControl.Id = 9;
            this.barBtnDocStyleReportControl.Name = "barBtnDocStyleReportControl";
            this.barBtnDocStyleReportControl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDocStyleReportControl_ItemClick);
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 7;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
            this.barSubItem2.MergeOrder = 1;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 8;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Purchase_Order.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormPurchaseOrderCmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelCmd);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormPurchaseOrderCmd";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPurchaseOrderCmd_FormClosed);
            this.Load += new System.EventHandler(this.FormPurchaseOrderCmd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).EndInit();
            this.panelCmd.ResumeLayout(false);
            this.panelCmd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
