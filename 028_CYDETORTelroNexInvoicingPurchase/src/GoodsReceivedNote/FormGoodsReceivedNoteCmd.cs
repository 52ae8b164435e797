/*
 * Shows the goods-received-note listing window: a grid of GR master rows, plus links, buttons and
 * a menu that create, find, view, edit, delete, print, preview and design reports for those
 * documents. The constructor builds the command and listing-report objects and registers
 * UpdateDataSet with GoodsReceivedNoteCommand.DataSetUpdate, so saves made elsewhere patch the
 * grid. It then hands the action delegates and their controls to a CommandFormController, which
 * routes clicks back into the private action methods. Each action checks an access right, and for
 * an already printed document a second printed-document right when the system option enables it,
 * before it opens the entry form or calls ReportTool. Public static overloads repeat these checks
 * for callers that hold only a DBSetting and a key or document number, while script hooks run at
 * initialize, data load, preview and close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;



using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Scripting;

using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
	/// <summary>
	/// The form's shared state is the DBSetting-bound command, the listing report and the loaded
	/// grid table. myCmdDataTable stays null until the grid is first shown or refreshed, and
	/// ShowAllRecords tests that null to decide whether a load is still needed.
	/// </summary>
	[SingleInstanceThreadForm]
	public class FormGoodsReceivedNoteCmd : DevExpress.XtraEditors.XtraForm
	{
		#region windows components support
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
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraEditors.CheckEdit chkEdtShowAtStartup;
        private DevExpress.XtraEditors.HyperLinkEdit lblFind;
        private DevExpress.XtraEditors.HyperLinkEdit lblNew;
        private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the New, Find and Print links and the show-grid label, which are given to the
        /// controller as its command controls.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelCmd;
        /// <summary>
        /// Holds the grid and its row buttons. ShowAllRecords sets its visibility, and showing it
        /// loads data only if no table has been loaded yet.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraEditors.SimpleButton simpleButtonEdit;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRefresh;
        private DevExpress.XtraEditors.SimpleButton simpleButtonView;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelShowGrid;
        /// <summary>
        /// The edit, view, delete, print and preview actions take their document key from this
        /// grid's focused row (GridView.FocusedRowHandle and GetFocusedDataRow). UpdateDataSet
        /// reads its DataSource back as the bound table.
        /// </summary>
        private GoodsReceivedNoteGrid goodsReceivedNoteGrid1;
        private DevExpress.XtraBars.BarButtonItem barBtnDocStyleReportControl;
       

        #endregion

        #region Arguments and Variables
        /// <summary>
        /// Passed to script hooks. Each property reads the form's field when accessed, not when the
        /// args are built, so a script sees the current command, bar manager, panels, grid control
        /// and DBSetting.
        /// </summary>
        public class FormEventArgs
        {
            private FormGoodsReceivedNoteCmd myForm;
            public FormEventArgs(FormGoodsReceivedNoteCmd form)
            {
                myForm = form;
            }
            public GoodsReceivedNoteCommand Command { get { return myForm.myGoodsReceivedNoteCmd; } }
            public DevExpress.XtraBars.BarManager BarManager { get { return myForm.barManager1; } }
            public DevExpress.XtraEditors.PanelControl PanelAction { get { return myForm.panelCmd; } }
            public DevExpress.XtraEditors.PanelControl PanelGrid { get { return myForm.panelGrid; } }
            public DevExpress.XtraGrid.GridControl GridControl { get { return myForm.goodsReceivedNoteGrid1.GridControl; } }
            public FormGoodsReceivedNoteCmd Form { get { return myForm; } }
            public DBSetting DBSetting { get { return myForm.myDBSetting; } }
        }
        /// <summary>
        /// Args for the OnFormInitialize hook raised from Load. They add nothing to the base view
        /// of the form.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormGoodsReceivedNoteCmd form) : base(form)
            {
            }
        }
        /// <summary>
        /// Args for the OnFormClosed hook. It is raised after the grid table, update subscription
        /// and controller have already been released, so Command and GridControl stay reachable but
        /// the loaded data is gone.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormGoodsReceivedNoteCmd form) : base(form)
            {
            }
        }
        /// <summary>
        /// Adds the table involved in the last load attempt. SetupDataSource raises the hook after
        /// its catch, so the table can be null or the previously loaded one when loading threw.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable = null;
            public FormLoadDataEventArgs(FormGoodsReceivedNoteCmd form, DataTable gridDataTable) : base(form)
            {
                myGridDataTable = gridDataTable;
            }
            public DataTable GridDataTable { get { return myGridDataTable; } }
        }

        private DBSetting myDBSetting;
        private GoodsReceivedNoteCommand myGoodsReceivedNoteCmd;
        private GoodsReceivedNoteListingReport myGoodsReceivedNoteListingReport;
        /// <summary>
        /// Master rows bound to the grid. DeleteDocument and UpdateDataSet look rows up by DocKey
        /// with Rows.Find. It is null before the first load and again after the form closes.
        /// </summary>
        private DataTable myCmdDataTable = null;
        private CommandFormController myCommandFormController;
        /// <summary>
        /// Set to true by ReloadAllColumns and never reset in this form, so after that every
        /// refresh and load-option change asks the grid for all columns.
        /// </summary>
        private bool myLoadAllColumns;
        /// <summary>
        /// Kept so that FormClosed can pass the exact delegate instance registered in the
        /// constructor to DataSetUpdate.Remove.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        /// <summary>
        /// Started at the top of the constructor and stopped at the end of Load, so its measurement
        /// covers construction, initialization hooks and the startup ShowAll call.
        /// </summary>
        private Misc.Profiler myProfiler;
        /// <summary>
        /// Script object for this command form. SetupDataSource, PreviewDocument(bool),
        /// FormInitialize and FormClosed call it by method name with a single args object.
        /// </summary>
        private ScriptObject myScriptObject;

        /// <summary>
        /// Per-DBSetting authentication. All instance actions ask its AccessRight, and
        /// RefreshDesignReport listens to it for changes.
        /// </summary>
        protected UserAuthentication myUserAuthentication;
        #endregion

        #region Constructors
        public FormGoodsReceivedNoteCmd(DBSetting dbSetting)
        {
            // The profiler log path comes from the general settings for the same DBSetting the
            // form works on.
            myProfiler = new Misc.Profiler("Goods Received Note", TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).GetProfilerLogPath());
            myProfiler.Start();

            // Creates every control, so it must run before any line below that touches a control,
            // the grid or barManager1.
            InitializeComponent();
            this.AfterInitializeComponent();
            // The script object is created from the constructor argument, because myDBSetting is
            // only assigned on the next lines.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "GoodsReceivedNoteCommandForm");

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            myGoodsReceivedNoteCmd = GoodsReceivedNoteCommand.Create(dbSetting);
            myGoodsReceivedNoteListingReport = GoodsReceivedNoteListingReport.Create(dbSetting);

            // Registration is per DBSetting. The delegate is stored in the field within the same
            // expression so that the same instance can be removed on close.
            GoodsReceivedNoteCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));

            // Replaces the designer value of true. Because it runs after InitializeComponent, this
            // value is the one that stays.
            goodsReceivedNoteGrid1.ShowTickColumn = false;
            goodsReceivedNoteGrid1.Initialize(dbSetting);

            // The print and preview buttons use the same report type name that the print and
            // preview methods pass to ReportTool.
            printButton1.ReportType = "Goods Received Note Document";
            printButton1.SetDBSetting(myDBSetting);
            previewButton1.ReportType = "Goods Received Note Document";
            previewButton1.SetDBSetting(myDBSetting);

            // Needs barManager1, the grid view and all buttons to exist, so it comes after
            // InitializeComponent and grid initialization.
            InitCommandFormController(barManager1);
            // Sets the design-menu visibility once now. The listener registered next calls the
            // same method again whenever this form's access rights change.
            RefreshDesignReport();
            
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);

            Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Goods_Received_Note.htm");

            // Records that the list window was opened, with the login user id filled into the
            // localized text.
            ActivityStream.Activity.Log(myDBSetting, "GR", 0, 0, Localizer.GetString(GoodsReceivedNoteString.OpenedGoodsReceivedNoteListWindow, myUserAuthentication.LoginUserID), "");
        }

        private void InitCommandFormController(DevExpress.XtraBars.BarManager mainMenu)
        {
            // The controller gets the form and its main menu, and is released in FormClosed
            // through Cleanup.
            myCommandFormController = new CommandFormController(myDBSetting, this, mainMenu);

            // The *Event properties are the callbacks the controller invokes. The parameterless
            // private overloads are chosen, so every controller action works on the focused grid
            // row rather than on a given key.
            myCommandFormController.NewDocumentEvent = new MethodInvoker(NewDocument);
            myCommandFormController.EditDocumentEvent = new MethodInvoker(EditDocument);
            myCommandFormController.ViewDocumentEvent = new MethodInvoker(ViewDocument);
            myCommandFormController.DeleteDocumentEvent = new MethodInvoker(this.DeleteDocument);
            myCommandFormController.PrintWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(PrintDocument);
            myCommandFormController.PreviewWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(PreviewDocument);
            myCommandFormController.FindEvent = new MethodInvoker(Find);
            myCommandFormController.GeneralPrintEvent = new MethodInvoker(GeneralPrint);
            myCommandFormController.RefreshGridEvent = new MethodInvoker(RefreshGrid);
            myCommandFormController.ShowAllRecordsEvent = new ShowAllRecordsDelegate(ShowAllRecords);

            // These Set*Control calls give the controller the controls whose clicks or state drive
            // the callbacks wired above.
            myCommandFormController.SetNewControl(lblNew);
            myCommandFormController.SetFindControl(lblFind);
            myCommandFormController.SetPrintControl(lblPrint);
            myCommandFormController.SetShowAllControl(labelShowGrid);
            myCommandFormController.SetMainGridView(goodsReceivedNoteGrid1.GridView);
            myCommandFormController.SetPreviewWithDefaultReportControl(previewButton1);
            myCommandFormController.SetEditDocumentControl(simpleButtonEdit);
            myCommandFormController.SetViewDocumentControl(simpleButtonView);
            myCommandFormController.SetDeleteDocumentControl(simpleButtonDelete);
            myCommandFormController.SetPrintWithDefaultReportControl(printButton1);
            myCommandFormController.SetRefreshGridControl(simpleButtonRefresh);
            // Only the link-style controls in the command panel get hot-track behaviour. The
            // buttons on the grid panel are not included.
            CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { lblNew, lblFind, lblPrint, labelShowGrid });
        }

        #endregion

        #region Public static method: StartEntryForm(GoodsReceivedNote goodsReceivedNote)
        /// <summary>
        /// Opens FormGoodsReceivedNoteEntry on its own ThreadForm by assembly-qualified name. The
        /// constructor is picked by the runtime type of the note. Every new, view and edit path in
        /// this class, static or instance, ends here.
        /// </summary>
        public static void StartEntryForm(GoodsReceivedNote goodsReceivedNote)
        {
            new ThreadForm(typeof(FormGoodsReceivedNoteEntry).AssemblyQualifiedName,
                new Type[] { goodsReceivedNote.GetType() }, new object[] { goodsReceivedNote }).Show(); ;
        }

        #endregion

        #region Public static methods: Document action

        #region NewDocument(DBSetting dbSetting)
        /// <summary>
        /// Static entry for callers outside this window. It checks INV_PURCHASE_GR_NEW, creates a
        /// fresh command for the DBSetting and opens the entry form on the note returned by AddNew.
        /// An AppException is shown with no owner window.
        /// </summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_GR_NEW", true))
                return;

            try
            {
                StartEntryForm(GoodsReceivedNoteCommand.Create(dbSetting).AddNew());
            }
            #region Catch AppException
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
            #endregion
        }
        #endregion

        #region ViewDocument(DBSetting dbSetting, long docKey)
        /// <summary>
        /// Uses a new command for the DBSetting. A null from View means no document has that key,
        /// and that is reported as a plain message rather than an error.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_GR_VIEW", true))
                return;
            try
            {
                GoodsReceivedNote obj = GoodsReceivedNoteCommand.Create(dbSetting).View(docKey);
                if (obj == null)
                    AppMessage.ShowMessage(null, Localizer.GetString(GoodsReceivedNoteStringId.ErrorMessage_RecordDoesNotExist));
                else
                    StartEntryForm(obj);
            }
            #region Catch AppException
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
            #endregion
        }

        /// <summary>
        /// Resolves a document number to its DocKey with one scalar query and passes it to the key
        /// overload, which performs the access check. An unknown number shows an error that names
        /// the number.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, string docNo)
        {
            object obj = dbSetting.ExecuteScalar("SELECT DocKey FROM GR WHERE DocNo=?", docNo);
            if (obj == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString((GoodsReceivedNoteStringId.ErrorMessage_UnableToViewGoodsReceivedNote), new string[] { docNo }));
                return;
            }
            // Unboxing requires the scalar to be a boxed long. The same pattern repeats in the
            // edit, print and preview document-number overloads.
            long docKey = (long)obj;
            ViewDocument(dbSetting, docKey);
        }

        #endregion

        #region EditDocument(DBSetting dbSetting, long docKey)
        /// <summary>
        /// Gate order: the edit right first, then the printed-document check, then loading, then
        /// the transferred-document rule. Failing any step returns without opening the entry form.
        /// </summary>
        public static void EditDocument(DBSetting dbSetting, long docKey)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_GR_EDIT", true))
                return;

            try
            {
                // The three conditions short-circuit in order. The print count is queried only
                // when the option is on, and the extra right is asked for only when the count is
                // above zero. Example: option on, count 2, right refused, so the method returns
                // before Edit is called.
                if (TelroNex.SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    TelroNex.Data.DocumentHelper.GetDocumentPrintCount(dbSetting, "GR", docKey) > 0 &&
                    !UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_EDIT", Localizer.GetString(BaseStringId.SureWantToPrintedEdit)))
                    return;

                // Loading for edit happens only after the printed check, so a user who is refused
                // never loads the document for editing.
                GoodsReceivedNote obj = GoodsReceivedNoteCommand.Create(dbSetting).Edit(docKey);
                if (obj == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(GoodsReceivedNoteStringId.ErrorMessage_RecordDoesNotExist));
                    return;
                }

                if (obj.ToDocType.ToString().Length > 0)
                {
                    if (TelroNex.SystemOptionPolicy.GetOrCreate(dbSetting).GoodsReceivedNoteSystemOptionPolicy.UseCanEditTransferredDocumentsInOption)
                    {
                        if (!TelroNex.SystemOptionPolicy.GetOrCreate(dbSetting).GoodsReceivedNoteSystemOptionPolicy.CanEditTransferredDocuments)
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(TelroNex.BaseStringId.TransferredDocumentCannotEditErrorMessage));
                            return;
                        }
                    }
                    else
                    {
                        if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_GR_EDIT_TRANSFERRED_ITEMS", Localizer.GetString(TelroNex.BaseStringId.TransferredDocumentCannotEditErrorMessage)))
                            return;
                    }
                }
                StartEntryForm(obj);
            }
            #region Catch AppException
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
            #endregion
        }
        /// <summary>
        /// Same lookup as the view overload, but with the edit error text. The rights are checked
        /// by the key overload.
        /// </summary>
        public static void EditDocument(DBSetting dbSetting, string docNo)
        {
            object obj = dbSetting.ExecuteScalar("SELECT DocKey FROM GR WHERE DocNo=?", docNo);
            if (obj == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString((GoodsReceivedNoteStringId.ErrorMessage_UnableToEditGoodsReceivedNote), new string[] { docNo }));
                return;
            }
            long docKey = (long)obj;
            EditDocument(dbSetting, docKey);
        }

        #endregion

        #region PrintDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        /// <summary>
        /// Both rights checks sit before the try block, so they are outside the AppException
        /// handler. A new listing report object supplies the data source and basic report options
        /// for this one key.
        /// </summary>
        public static void PrintDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_GR_DOC_REPORT_PRINT", true))
                return;

            if (TelroNex.SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                TelroNex.Data.DocumentHelper.GetDocumentPrintCount(dbSetting, "GR", docKey) > 0 &&
                !UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_PRINT", Localizer.GetString(BaseStringId.SurePrintPrinted)))
                return;

            try
            {
                GoodsReceivedNoteListingReport p = GoodsReceivedNoteListingReport.Create(dbSetting);
                object docNo = dbSetting.ExecuteScalar("SELECT DocNo FROM GR WHERE DocKey=?", docKey);
                // A key with no GR row yields a null docNo, and then nothing is printed and no
                // message is shown.
                if (docNo != null)
                {
                    // The title is the localized note caption formatted with the document number.
                    // The print and export right names are handed to ReportInfo for actions taken
                    // inside the report tool.
                    TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(GoodsReceivedNoteString.GoodsReceivedNote, docNo.ToString()), "INV_PURCHASE_GR_DOC_REPORT_PRINT", "INV_PURCHASE_GR_DOC_REPORT_EXPORT");
                    reportInfo.DocType = "GR";
                    reportInfo.DocKey = docKey;
                    // ReportInfo carries the doc type, the key and GR as
                    // UpdatePrintCountTableName, the same values the instance print and preview
                    // use.
                    reportInfo.UpdatePrintCountTableName = "GR";

                    TelroNex.Report.ReportTool.PrintReport("Goods Received Note Document", p.GetReportDataSource(docKey), dbSetting, useDefaultReport, p.GetBasicReportOption(), reportInfo);
                }
            }
            #region Catch AppException
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            #endregion
        }
        /// <summary>
        /// Resolves the document number, or shows the print-specific error naming it, then passes
        /// useDefaultReport through unchanged.
        /// </summary>
        public static void PrintDocument(DBSetting dbSetting, string docNo, bool useDefaultReport)
        {
            object obj = dbSetting.ExecuteScalar("SELECT DocKey FROM GR WHERE DocNo=?", docNo);
            if (obj == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString((GoodsReceivedNoteStringId.ErrorMessage_UnableToPrintGoodsReceivedNote), new string[] { docNo }));
                return;
            }
            long docKey = (long)obj;
            PrintDocument(dbSetting, docKey, useDefaultReport);

        }
        #endregion

        #region PreviewDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        /// <summary>
        /// Same gate as static printing but with the preview rights. It also attaches email and fax
        /// info for the document. Unlike the instance preview, it runs no script hook and attaches
        /// no print or export check handlers.
        /// </summary>
        public static void PreviewDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_GR_DOC_REPORT_PREVIEW", true))
                return;

            if (TelroNex.SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                TelroNex.Data.DocumentHelper.GetDocumentPrintCount(dbSetting, "GR", docKey) > 0 &&
                !UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.SurePreviewPrinted)))
                return;
            
            try
            {
                GoodsReceivedNoteListingReport p = GoodsReceivedNoteListingReport.Create(dbSetting);
                object docNo = dbSetting.ExecuteScalar("SELECT DocNo FROM GR WHERE DocKey=?", docKey);
                if (docNo != null)
                {
                    TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(GoodsReceivedNoteString.GoodsReceivedNote, docNo.ToString()), "INV_PURCHASE_GR_DOC_REPORT_PRINT", "INV_PURCHASE_GR_DOC_REPORT_EXPORT");
                    reportInfo.DocType = "GR";
                    reportInfo.DocKey = docKey;
                    reportInfo.UpdatePrintCountTableName = "GR";
                    // The false argument is passed as-is to InvoicingHelper.GetEmailAndFaxInfo,
                    // matching the instance preview call.
                    reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(docKey, "GR", false, dbSetting);
                    
                    TelroNex.Report.ReportTool.PreviewReport("Goods Received Note Document", p.GetReportDataSource(docKey), dbSetting, useDefaultReport, false, p.GetBasicReportOption(), reportInfo);
                }
            }
            #region Catch AppException
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            #endregion
        }
        /// <summary>
        /// Resolves the document number, or shows the preview-specific error naming it, then defers
        /// to the key overload.
        /// </summary>
        public static void PreviewDocument(DBSetting dbSetting, string docNo, bool useDefaultReport)
        {
            object obj = dbSetting.ExecuteScalar("SELECT DocKey FROM GR WHERE DocNo=?", docNo);
            if (obj == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString((GoodsReceivedNoteStringId.ErrorMessage_UnableToPreviewGoodsReceivedNote), new string[] { docNo }));
                return;
            }
            long docKey = (long)obj;
            PreviewDocument(dbSetting, docKey, useDefaultReport);

        }
        #endregion

        /// <summary>
        /// Opens the outstanding listing print form on its own ThreadForm, picking the constructor
        /// by the runtime type of the DBSetting.
        /// </summary>
        private static void ShowGROutstandingListingReportPrintSearchWindow(DBSetting myDBSetting)
        {
            new ThreadForm(typeof(FormGoodsReceivedNotePrintOutstandingListing).AssemblyQualifiedName,
                new Type[] { myDBSetting.GetType() }, new object[] { myDBSetting }).Show(); ;
        }
        #endregion

        #region Public static method: EditTempDocument(DBSetting dbSetting, long docKey)
        /// <summary>
        /// Loads a kept document by key through the InvoicingCommonCommand base's LoadFromKIVFolder
        /// and opens it in the entry form. A null result means no such document.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            try
            {
                GoodsReceivedNote obj = (GoodsReceivedNote)((InvoicingCommonCommand)GoodsReceivedNoteCommand.Create(dbSetting)).LoadFromKIVFolder(docKey);
                if (obj == null)
                    AppMessage.ShowMessage(Localizer.GetString(GoodsReceivedNoteStringId.ErrorMessage_RecordDoesNotExist));
                else
                    StartEntryForm(obj);
            }
            #region Catch AppException
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                // After the message, an InvalidDocStructureException also deletes the temporary
                // document with that key. Other AppExceptions leave it in place.
                if (ex is InvalidDocStructureException)
                    CYDETOR.TelroNex.Common.TempDocument.Delete(dbSetting, docKey);
            }
            #endregion
        }
        #endregion

        #region Private methods: Document action

        #region NewDocument()
        /// <summary>
        /// Unlike the static version, errors are owned by this form, and the entry form opens after
        /// the try block only when AddNew returned a note.
        /// </summary>
        private void NewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_NEW", this))
                return;

            GoodsReceivedNote obj = null;
            try
            {
                obj = myGoodsReceivedNoteCmd.AddNew();
            }
            #region Catch AppException
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            #endregion

            if (obj != null)
                StartEntryForm(obj);
        }
        #endregion

        #region EditDocument()
        /// <summary>
        /// Works on the focused grid row. With no focused data row nothing happens and no message
        /// is shown. The printed check is done here, and the load and transferred-document rule are
        /// left to Edit.
        /// </summary>
        private void EditDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_EDIT", this))
                return;

            if (goodsReceivedNoteGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow dr = goodsReceivedNoteGrid1.GetFocusedDataRow();
                if (dr != null)
                {
                    long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);

                    if (TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                        TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "GR", docKey) > 0 &&
                        !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.SureWantToPrintedEdit)))
                        return;

                    Edit(docKey);
                }
            }
        }
        #endregion

        #region ViewDocument()
        /// <summary>
        /// Same row resolution as EditDocument, with only the view right. Loading and the not-found
        /// message are left to View.
        /// </summary>
        private void ViewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_VIEW", this))
                return;

            if (goodsReceivedNoteGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow dr = goodsReceivedNoteGrid1.GetFocusedDataRow();
                if (dr != null)
                {
                    long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                    View(docKey);
                }
            }
        }
        #endregion

        #region DeleteDocument()
        /// <summary>
        /// Checks the delete right before touching the grid, so a refused user never sees the
        /// no-selection message from GetSelectedDocKey.
        /// </summary>
        private void DeleteDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_DELETE", this))
                return;

            // Commits any pending edit in the grid before the focused row is read.
            goodsReceivedNoteGrid1.EndEdit();
            string docNo = "";
            // GetSelectedDocKey returns -1, possibly after showing a message, when nothing usable
            // is focused. Only keys above -1 continue.
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                // 刪除之前，再次確定用戶有無刪除該行的權限 : If the doc is printed multiple times, then the multiple printed delete right is required.
                if (TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "GR", docKey) > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.SureWantToPrintedDelete)))
                    return;

                // The confirmation text includes docNo, which is a placeholder built from the key
                // when the table has no DocNo column.
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.ConfirmMessage_DeleteGoodsReceivedNote, docNo)))
                {
                    try
                    {
                        // The database delete runs first. The local row is removed only if that
                        // call does not throw, so a failed delete leaves the grid untouched.
                        myGoodsReceivedNoteCmd.Delete(docKey);
                        // Rows.Find needs DocKey as the table's primary key. When the row is no
                        // longer in the table, dr is null and only the success message follows.
                        DataRow dr = myCmdDataTable.Rows.Find(docKey);
                        if (dr != null)
                            dr.Delete();

                        AppMessage.ShowMessage(Localizer.GetString(GoodsReceivedNoteStringId.ShowMessage_DeletedSuccessfully));
                    }
                    catch (DBConcurrencyException)
                    {
                        // A concurrency exception from Delete is reported to the user as the
                        // document not being found.
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.ErrorMessage_UnableToFindDocument));
                    }
                    #region Catch AppException
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                    #endregion
                }
            }
        }
        #endregion

        #region PrintDocument(bool defaultReport)
        /// <summary>
        /// Unlike the other actions, the row is resolved before the rights checks. With nothing
        /// selected, the user sees the no-selection message and no rights are asked.
        /// </summary>
        private void PrintDocument(bool defaultReport)
        {
            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_DOC_REPORT_PRINT", this))
                    return;

                if (TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "GR", docKey) > 0 &&
                    !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.SurePrintPrinted)))
                    return;

                TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(GoodsReceivedNoteString.GoodsReceivedNote, docNo), "INV_PURCHASE_GR_DOC_REPORT_PRINT", "INV_PURCHASE_GR_DOC_REPORT_EXPORT");
                reportInfo.DocType = "GR";
                reportInfo.DocKey = docKey;
                reportInfo.UpdatePrintCountTableName = "GR";

                // Uses the form's listing report created in the constructor, not a new one as the
                // static overload does.
                TelroNex.Report.ReportTool.PrintReport("Goods Received Note Document", myGoodsReceivedNoteListingReport.GetReportDataSource(docKey), myDBSetting, defaultReport, myGoodsReceivedNoteListingReport.GetBasicReportOption(), reportInfo);
            }
        }
        #endregion

        #region PreviewDocument(bool defaultReport)
        /// <summary>
        /// Same order as PrintDocument(bool), but with preview rights. It adds a script decision
        /// and handlers that recheck rights when printing or exporting from the preview.
        /// </summary>
        private void PreviewDocument(bool defaultReport)
        {
            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_DOC_REPORT_PREVIEW", this))
                    return;

                if (TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "GR", docKey) > 0 &&
                    !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.SurePreviewPrinted)))
                    return;

                TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(GoodsReceivedNoteString.GoodsReceivedNote, docNo), "INV_PURCHASE_GR_DOC_REPORT_PRINT", "INV_PURCHASE_GR_DOC_REPORT_EXPORT");
                reportInfo.DocType = "GR";
                reportInfo.DocKey = docKey;
                reportInfo.UpdatePrintCountTableName = "GR";
                reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(docKey, "GR", false, myDBSetting);
                // These handlers run later, when the user prints or exports from the preview. They
                // read the script's decision from reportInfo.Tag, so Tag is set below before
                // PreviewReport is called.
                reportInfo.CheckBeforePrintEvent += CheckBeforePrint;
                reportInfo.CheckBeforeExportEvent += CheckBeforeExport;
                
                BeforePreviewDocumentEventArgs e = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                // The args go to the script's BeforePreviewDocument method. Afterwards
                // AllowPreview decides whether the preview opens, and CheckBeforePrint and
                // CheckBeforeExport read AllowPrint and AllowExport.
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new Object[] { e });
                reportInfo.Tag = e;
                if (e.AllowPreview)
                    TelroNex.Report.ReportTool.PreviewReport("Goods Received Note Document", myGoodsReceivedNoteListingReport.GetReportDataSource(docKey), myDBSetting, defaultReport, false, myGoodsReceivedNoteListingReport.GetBasicReportOption(), reportInfo);
            }
        }
        #endregion

        #region CheckBeforePrint(Report.ReportInfo reportInfo)
        /// <summary>
        /// Casts Tag to BeforePreviewDocumentEventArgs, so it only works for ReportInfo objects
        /// built by PreviewDocument(bool). It repeats the printed check at print time using
        /// reportInfo.DocKey. Example: the count was 0 when the preview opened and is 1 now, so the
        /// printed-print right is asked here.
        /// </summary>
        private bool CheckBeforePrint(TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;

            if (TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "GR", reportInfo.DocKey) > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.SurePrintPrinted)))
                return false;

            return true;
        }
        #endregion

        #region CheckBeforeExport(Report.ReportInfo reportInfo)
        /// <summary>
        /// Mirror of CheckBeforePrint for export. The script's AllowExport is checked first, then
        /// INV_PURCHASE_GR_PRINTED_EXPORT is required for a printed document when the option is on.
        /// </summary>
        private bool CheckBeforeExport(TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;

            if (TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "GR", reportInfo.DocKey) > 0 &&
                    !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.SureExportPrinted)))
                return false;

            return true;
        }

        #endregion


        #region Find()
        private void Find()
        {
            // The find dialog works through the form's own command and is disposed when it closes.
            using (FormGoodsReceivedNoteFind f = new FormGoodsReceivedNoteFind(myGoodsReceivedNoteCmd))
            {
                f.ShowDialog(this);
            }
        }
        #endregion

        #region RefreshGrid()
        private void RefreshGrid()
        {
            // Reloads with the current column mode, so a grid switched to all columns stays that
            // way after a refresh.
            SetupDataSource(myLoadAllColumns);
        }
        #endregion

        #region GeneralPrint()
        private void GeneralPrint()
        {
            // This condition is the exact negation of the module part of enableDetailReport in
            // RefreshDesignReport, so detail listings are offered and designable under the same
            // editions and modules.
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has ||
                (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable))
            {
                // Short list: index 0 is the listing and index 1 the outstanding listing. Any
                // other returned index matches no case and nothing prints.
                int optionIndex = CYDETOR.TelroNex.CommonForms.FormSelectListingReportType.SelectListingReportType(new string[]{ Localizer.GetString(GoodsReceivedNoteStringId.Code_Batch_PrintGoodsReceivedNoteListing) 
                       , Localizer.GetString(GoodsReceivedNoteStringId.Code_PrintOutstandingGoodsReceivedNoteListing) });
                switch (optionIndex)
                {
                    case 0:
                        CommandCenter.PrintGRListing();
                        break;
                    case 1:
                        CommandCenter.PrintOutstandingGR();
                        break;
                }
            }
            else
            {
                // Long list: the indexes follow the array order, so 1 is the detail listing here
                // but the outstanding listing in the short list above. An index outside 0 to 3
                // does nothing.
                int optionIndex = CYDETOR.TelroNex.CommonForms.FormSelectListingReportType.SelectListingReportType(new string[]{ Localizer.GetString(GoodsReceivedNoteStringId.Code_Batch_PrintGoodsReceivedNoteListing) 
                                           , Localizer.GetString(GoodsReceivedNoteStringId.Code_PrintGoodsReceivedNoteDetailListing) 
                                           , Localizer.GetString(GoodsReceivedNoteStringId.Code_PrintOutstandingGoodsReceivedNoteListing) 
                                           , Localizer.GetString(GoodsReceivedNoteStringId.Code_PrintOutstandingGoodsReceivedNoteDetailListing) });
                switch (optionIndex)
                {
                    case 0:
                        CommandCenter.PrintGRListing();
                        break;
                    case 1:
                        CommandCenter.PrintGRDetailListing();
                        break;
                    case 2:
                        CommandCenter.PrintOutstandingGR();
                        break;
                    case 3:
                        CommandCenter.PrintOutstandingGRDetail();
                        break;
                }
            }
        }
        #endregion

        #region ShowAllRecords(bool show)
        private void ShowAllRecords(bool show)
        {
            // Loads only on the first showing. Hiding and showing the grid again keeps the table
            // already loaded until a refresh or option change.
            this.panelGrid.Visible = show;
            if (this.panelGrid.Visible && myCmdDataTable == null)
                SetupDataSource(myLoadAllColumns);
        }
        #endregion
		
		#region SetupDataSource(bool isLoadAllColumn)
        private void SetupDataSource(bool isLoadAllColumn)
        {
            try
            {
                // The grid builds the SQL column list, all columns or only the ones it needs, and
                // the command loads master rows with it.
                string columnList = goodsReceivedNoteGrid1.BuildSQLColumnList(isLoadAllColumn);
                myCmdDataTable = myGoodsReceivedNoteCmd.LoadAllMasterData(columnList, false);

                // CommonFunction.GenerateMonthYear is called on the DocDate column before the
                // table is bound, so the grid receives whatever it adds.
                CommonFunction.GenerateMonthYear(myCmdDataTable, "DocDate");
                goodsReceivedNoteGrid1.DataSource = myCmdDataTable;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            // The OnFormLoadData hook runs even after a caught AppException, with whatever table
            // the field holds at that point.
            FormLoadDataEventArgs e = new FormLoadDataEventArgs(this, myCmdDataTable);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { e.GetType() }, new Object[] { e });
        }
		#endregion

        #region GetSelectedDocKey(ref string docNo)
        /// <summary>
        /// Returns the focused row's DocKey and fills docNo for messages and report titles. A
        /// focused handle that yields no DataRow returns -1 silently, while no focused row shows a
        /// message and returns -1.
        /// </summary>
        private long GetSelectedDocKey(ref string docNo)
        {
            if (goodsReceivedNoteGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow dr = goodsReceivedNoteGrid1.GetFocusedDataRow();
                if (dr != null)
                {
                    if (dr.Table.Columns.Contains("DocNo"))
                        docNo = dr["DocNo"].ToString();
                    else
                        docNo = "(Internal DocKey=" + dr["DocKey"].ToString() + ")";
                    return CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                }
                else
                    return -1;
            }
            else
            {
                AppMessage.ShowMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.ErrorMessage_RecordDoesNotSelected));
                return -1;
            }
        }
        #endregion

        #region UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        /// <summary>
        /// Called through DataSetUpdate for this DBSetting. The first row of the dataset's Master
        /// table identifies the document, and the Update action merges it into the grid while any
        /// other action removes it.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable table = (DataTable)goodsReceivedNoteGrid1.DataSource;
            // Rows.Find needs a primary key, so an unbound table or a table without a key ignores
            // the update.
            if (table == null || table.PrimaryKey.Length == 0)
                return;
            DataTable updateTable = ds.Tables["Master"];
            long docKey = CYDETOR.Data.Convert.ToInt64(updateTable.Rows[0]["DocKey"]);

            DataRow dr = table.Rows.Find(docKey);
            if (action == AsyncDataSetUpdateAction.Update)
            {
                if (dr == null)
                    dr = table.NewRow();
                // Copies every column that both tables share by name. Columns absent from the
                // update keep their current values, or stay default in a new row.
                foreach (DataColumn col in dr.Table.Columns)
                {
                    int i = updateTable.Columns.IndexOf(col.ColumnName);
                    if (i >= 0)
                        dr[col] = updateTable.Rows[0][i];
                }
                dr.EndEdit();
                // A row from NewRow stays Detached until it is added, which is how an update for a
                // document not yet listed becomes a new grid row.
                if (dr.RowState == DataRowState.Detached)
                {
                    table.Rows.Add(dr);
                }
                // Called after the row is in the table, with the same key, on the bound table.
                myGoodsReceivedNoteCmd.GenerateTransferFromForOneDocument(table, docKey);

                // Walks row handles 0 to RowCount-1 of the view and focuses the first row whose
                // DocKey matches, then stops.
                for (int i = 0; i < goodsReceivedNoteGrid1.GridView.RowCount; i++)
                {
                    DataRow r = goodsReceivedNoteGrid1.GridView.GetDataRow(i);
                    if (r != null && CYDETOR.Data.Convert.ToInt64(r["DocKey"]) == docKey)
                    {
                        goodsReceivedNoteGrid1.GridView.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else
            {
                if (dr != null)
                    dr.Delete();
                // AcceptChanges turns the deleted row into a removal so the grid drops it, and it
                // also commits any other pending changes in the table.
                table.AcceptChanges();
            }
        }
        #endregion


        #region RefreshDesignReport()
        /// <summary>
        /// Called from the constructor and by the access-right listener, so menu visibility follows
        /// rights changes while the form is open.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool hasAccessRight = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            // The document, list and outstanding design items need only TOOLS_RPT_SHOW. The two
            // detail items also need a non-express edition, and purchase enabled whenever POS
            // stock is enabled. Example: right granted, POS stock on, purchase off: the three
            // basic items show and both detail items are hidden.
            bool enableDetailReport = hasAccessRight && 
                (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has && 
                    (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable || 
                        LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable));

            bbiDesignDocStyle.Visibility = hasAccessRight.ToBarItemVisibility();
            bbiDesignList.Visibility = hasAccessRight.ToBarItemVisibility();
            bbiDesignDetailList.Visibility = enableDetailReport.ToBarItemVisibility();
            bbiDesignOutstandingList.Visibility = hasAccessRight.ToBarItemVisibility();
            bbiDesignDetailOutstanding.Visibility = enableDetailReport.ToBarItemVisibility();
        }

        #endregion

        #region DesignDocumentStyleReport()
        /// <summary>
        /// 設計單據報表
        /// </summary>
        private void DesignDocumentStyleReport()
        {
            // The report type names here must match those used by the print, preview and listing
            // paths so that the designed layouts are the ones used. This one is also the print and
            // preview buttons' type.
            TelroNex.Report.ReportTool.DesignReport("Goods Received Note Document", myDBSetting);
        }
        #endregion

        #region DesignDocumentListingStyleReport()
        private void DesignDocumentListingStyleReport()
        {
            TelroNex.Report.ReportTool.DesignReport("Goods Received Note Listing", myDBSetting);
        }
        #endregion

        #region DesignDetailListingReport()
        private void DesignDetailListingReport()
        {
            TelroNex.Report.ReportTool.DesignReport("Goods Received Note Detail Listing", myDBSetting);
        }
        #endregion

        #region DesignOutStandingDocumentListingStyleReport()

        private void DesignOutStandingDocumentListingStyleReport()
        {
            TelroNex.Report.ReportTool.DesignReport("Outstanding Goods Received Note", myDBSetting);
        }
        #endregion

        #region DesignOutStandingDocumentDetailListingStyleReport()
        private void DesignOutStandingDocumentDetailListingStyleReport()
        {
            TelroNex.Report.ReportTool.DesignReport("Detail Outstanding Goods Received Note", myDBSetting);
        }
        #endregion
        #region ReportOption()
        private void ReportOption()
        {
            // Both the options shown in the dialog and the save go through the
            // InvoicingCommonCommand base of the form's command.
            TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(((InvoicingCommonCommand)myGoodsReceivedNoteCmd).ReportOption);
            ((InvoicingCommonCommand)myGoodsReceivedNoteCmd).SaveReportOption();
        }

        #endregion

        #region Edit(long dockey)
        private void Edit(long dockey)
        {
            try
            {
                // Reached from EditDocument() after the edit and printed checks. This loads
                // through the form's command rather than a new one.
                GoodsReceivedNote goodsReceivedNote = myGoodsReceivedNoteCmd.Edit(dockey);
                if (goodsReceivedNote == null)
                    AppMessage.ShowMessage(Localizer.GetString(GoodsReceivedNoteStringId.ErrorMessage_RecordDoesNotExist));
                else
                {
                    // Same transferred-document rule as the static EditDocument: the policy option
                    // when it is enabled, otherwise the transferred-items right.
                    if (goodsReceivedNote.ToDocType.ToString().Length > 0)
                    {
                        if (TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GoodsReceivedNoteSystemOptionPolicy.UseCanEditTransferredDocumentsInOption)
                        {
                            if (!TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GoodsReceivedNoteSystemOptionPolicy.CanEditTransferredDocuments)
                            {
                                AppMessage.ShowErrorMessage(Localizer.GetString(TelroNex.BaseStringId.TransferredDocumentCannotEditErrorMessage));
                                return;
                            }
                        }
                        else
                        {
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_EDIT_TRANSFERRED_ITEMS", Localizer.GetString(TelroNex.BaseStringId.TransferredDocumentCannotEditErrorMessage)))
                                return;
                        }
                    }
                    StartEntryForm(goodsReceivedNote);
                }
            }
            #region Catch AppException
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            #endregion
        }
        #endregion

        #region View(long dockey)
        private void View(long dockey)
        {
            try
            {
                // Loads through the form's command, and shows a not-found message owned by this
                // form when View returns null.
                GoodsReceivedNote goodsReceivedNote = myGoodsReceivedNoteCmd.View(dockey);
                if (goodsReceivedNote == null)
                    AppMessage.ShowMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.ErrorMessage_RecordDoesNotExist));
                else
                    StartEntryForm(goodsReceivedNote);
            }
            #region Catch AppException
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            #endregion
        }
        #endregion
        #endregion

        #region Events

        // Give the ability to search all columns. For this form, description is one of the filter
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            // The flag is set before reloading, so later refreshes and load-option changes keep
            // loading all columns.
            myLoadAllColumns = true;
            SetupDataSource(true);
        }

        /// <summary>
        /// 載入表格到Grid中
        /// </summary>
        private void FormGoodsReceivedNoteCmd_Load(object sender, EventArgs e)
        {
            // The per-user setting name is built from the GR prefix, the same name
            // barButtonItem1_ItemClick opens. A missing setting falls back to default options.
            myGoodsReceivedNoteCmd.CmdFormStartupSetting = (CmdFormStartupSetting)TelroNex.PersistenceUtil.LoadUserSetting(string.Format("{0}LoadDataOption.Setting", "GR"));
            if (myGoodsReceivedNoteCmd.CmdFormStartupSetting == null)
                myGoodsReceivedNoteCmd.CmdFormStartupSetting = new CmdFormStartupSetting();

            // The show-at-startup flag comes from the database registry entry that
            // chkEdtShowAtStartup_CheckedChanged writes.
            bool isShowAtStartup = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.CommandFormStartupID.GoodsReceiveCommandFormStartupID());
            chkEdtShowAtStartup.Checked = isShowAtStartup;
            chkEdtShowAtStartup.CheckedChanged += new System.EventHandler(chkEdtShowAtStartup_CheckedChanged);
            // The OnFormInitialize hook runs before ShowAll receives the startup flag, so a
            // script's changes to menus or grid are in place before records may be shown.
            FormInitialize();
            this.myCommandFormController.ShowAll(isShowAtStartup);
            // Stops the timing started in the constructor, labelled with the localized open-window
            // text.
            myProfiler.Stop(Localizer.GetString(GoodsReceivedNoteStringId.Code_OpenMainListingWindow));
        }
        private void FormInitialize()
        {
            // Builds fresh args on the live form and passes them to the script's OnFormInitialize
            // method.
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new Object[] { e });
        }
        private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the checkbox state straight to the registry entry read in Load, so it takes
            // effect the next time the window opens.
            DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
            RegistryID.CommandFormStartupID.GoodsReceiveCommandFormStartupID registryID = new RegistryID.CommandFormStartupID.GoodsReceiveCommandFormStartupID();
            registryID.NewValue = chkEdtShowAtStartup.Checked;
            dbRegistry.SetValue(registryID);
        }
		#region Report-related "button" events
		private void bbiDocStyle_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The six handlers below each forward one menu click to a single design or option
			// method, with no checks of their own.
			DesignDocumentStyleReport();
		}
		private void bbiDesignList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			DesignDocumentListingStyleReport();
		}
		private void bbiDesignDetailList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			DesignDetailListingReport();
		}
		private void bbiDesignOut_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			DesignOutStandingDocumentListingStyleReport();
		}
		private void bbiDetailOut_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			DesignOutStandingDocumentDetailListingStyleReport();
		}
		private void bbiReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ReportOption();
		}


        #endregion

        /// <summary>
        /// Unbinds the grid before clearing and disposing the table, removes the DataSetUpdate
        /// subscription so later saves do not reach this closed form, and cleans up the controller.
        /// Each field is set to null so a repeat call skips it, and the script's OnFormClosed hook
        /// runs last.
        /// </summary>
        private void FormGoodsReceivedNoteCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (myCmdDataTable != null)
            {
                this.goodsReceivedNoteGrid1.DataSource = null;
                myCmdDataTable.Clear();
                myCmdDataTable.Dispose();
                myCmdDataTable = null;
            }
            if (myUpdateDataSetDelegate != null)
            {
                GoodsReceivedNoteCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }

            if (myCommandFormController != null)
            {
                myCommandFormController.Cleanup();
                myCommandFormController = null;
            }
            FormClosedEventArgs args = new FormClosedEventArgs(this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new Object[] { args });
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The dialog edits the same per-user setting name that Load reads.
            using (FormLoadDataOption f = new FormLoadDataOption(string.Format("{0}LoadDataOption.Setting", "GR")))
            {
                f.ShowDialog();
                // On OK, the dialog's setting replaces the command's startup setting and the grid
                // reloads with the current column mode. On other results nothing changes.
                if (f.DialogResult == DialogResult.OK)
                {
                    myGoodsReceivedNoteCmd.CmdFormStartupSetting = f.CmdFormStartupSetting;
                    SetupDataSource(myLoadAllColumns);
                }
            }
        }

        private void goodsReceivedNoteGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
        {
            // Group-panel text drawing is handed to GridViewHelper with GR as the document type.
            GridViewHelper.DrawGroupPanelCommandFormString(sender, e, false, "GR", myDBSetting);
        }

        private void barBtnDocStyleReportControl_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the document report control settings for GR as a modal dialog, with no rights
            // check here.
            using (FormDocumentReportControlSetting f = new FormDocumentReportControlSetting(myDBSetting, "GR"))
            {
                f.ShowDialog();
            }
        }
        #endregion
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components owned by the container are disposed only on an explicit dispose. Both
			// paths still call the base.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. Most text, positions and images come from the resources. The event
        /// hookups for grid reload, group-panel drawing, menu items, Load and FormClosed are made
        /// here, and the grid's ShowTickColumn of true is replaced later in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGoodsReceivedNoteCmd));
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.goodsReceivedNoteGrid1 = new CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote.GoodsReceivedNoteGrid();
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
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.bbiDesignDocStyle = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDesignList = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDesignDetailList = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDesignOutstandingList = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDesignDetailOutstanding = new DevExpress.XtraBars.BarButtonItem();
            this.bbiReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDocStyleReportControl = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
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
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.printButton1);
            this.panelGrid.Controls.Add(this.previewButton1);
            this.panelGrid.Controls.Add(this.goodsReceivedNoteGrid1);
            this.panelGrid.Controls.Add(this.chkEdtShowAtStartup);
            this.panelGrid.Controls.Add(this.simpleButtonEdit);
            this.panelGrid.Controls.Add(this.simpleButtonDelete);
            this.panelGrid.Controls.Add(this.simpleButtonRefresh);
            this.panelGrid.Controls.Add(this.simpleButtonView);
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
            // goodsReceivedNoteGrid1
            // 
            resources.ApplyResources(this.goodsReceivedNoteGrid1, "goodsReceivedNoteGrid1");
            this.goodsReceivedNoteGrid1.Name = "goodsReceivedNoteGrid1";
            this.goodsReceivedNoteGrid1.ShowTickColumn = true;
            this.goodsReceivedNoteGrid1.TickColumnFieldName = "";
            this.goodsReceivedNoteGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.goodsReceivedNoteGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.goodsReceivedNoteGrid1_DrawGroupPanelEvent);
            // 
            // chkEdtShowAtStartup
            // 
            resources.ApplyResources(this.chkEdtShowAtStartup, "chkEdtShowAtStartup");
            this.chkEdtShowAtStartup.Name = "chkEdtShowAtStartup";
            this.chkEdtShowAtStartup.Properties.AccessibleDescription = resources.GetString("chkEdtShowAtStartup.Properties.AccessibleDescription");
            this.chkEdtShowAtStartup.Properties.AccessibleName = resources.GetString("chkEdtShowAtStartup.Properties.AccessibleName");
            this.chkEdtShowAtStartup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.BackColor")));
            this.chkEdtShowAtStartup.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.GradientMode")));
            this.chkEdtShowAtStartup.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.Image")));
            this.chkEdtShowAtStartup.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtShowAtStartup.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtShowAtStartup.Properties.AutoHeight")));
            this.chkEdtShowAtStartup.Properties.Caption = resources.GetString("chkEdtShowAtStartup.Properties.Caption");
            this.chkEdtShowAtStartup.Properties.DisplayValueChecked = resources.GetString("chkEdtShowAtStartup.Properties.DisplayValueChecked");
            this.chkEdtShowAtStartup.Properties.DisplayValueGrayed = resources.GetString("chkEdtShowAtStartup.Properties.DisplayValueGrayed");
            this.chkEdtShowAtStartup.Properties.DisplayValueUnchecked = resources.GetString("chkEdtShowAtStartup.Properties.DisplayValueUnchecked");
            this.chkEdtShowAtStartup.CheckedChanged += new System.EventHandler(this.chkEdtShowAtStartup_CheckedChanged);
            // 
            // simpleButtonEdit
            // 
            resources.ApplyResources(this.simpleButtonEdit, "simpleButtonEdit");
            this.simpleButtonEdit.Name = "simpleButtonEdit";
            // 
            // simpleButtonDelete
            // 
            resources.ApplyResources(this.simpleButtonDelete, "simpleButtonDelete");
            this.simpleButtonDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("simpleButtonDelete.Appearance.ForeColor")));
            this.simpleButtonDelete.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("simpleButtonDelete.Appearance.GradientMode")));
            this.simpleButtonDelete.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonDelete.Appearance.Image")));
            this.simpleButtonDelete.Appearance.Options.UseForeColor = true;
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
            resources.ApplyResources(this.panelCmd, "panelCmd");
            this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCmd.Controls.Add(this.lblFind);
            this.panelCmd.Controls.Add(this.lblPrint);
            this.panelCmd.Controls.Add(this.lblNew);
            this.panelCmd.Controls.Add(this.labelShowGrid);
            this.panelCmd.Controls.Add(this.label1);
            this.panelCmd.Name = "panelCmd";
            // 
            // lblFind
            // 
            resources.ApplyResources(this.lblFind, "lblFind");
            this.lblFind.Name = "lblFind";
            this.lblFind.Properties.AccessibleDescription = resources.GetString("lblFind.Properties.AccessibleDescription");
            this.lblFind.Properties.AccessibleName = resources.GetString("lblFind.Properties.AccessibleName");
            this.lblFind.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblFind.Properties.Appearance.BackColor")));
            this.lblFind.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblFind.Properties.Appearance.GradientMode")));
            this.lblFind.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblFind.Properties.Appearance.Image")));
            this.lblFind.Properties.Appearance.Options.UseBackColor = true;
            this.lblFind.Properties.AutoHeight = ((bool)(resources.GetObject("lblFind.Properties.AutoHeight")));
            this.lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblFind.Properties.Caption = resources.GetString("lblFind.Properties.Caption");
            this.lblFind.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblFind.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lblFind.Properties.Mask.AutoComplete")));
            this.lblFind.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lblFind.Properties.Mask.BeepOnError")));
            this.lblFind.Properties.Mask.EditMask = resources.GetString("lblFind.Properties.Mask.EditMask");
            this.lblFind.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lblFind.Properties.Mask.IgnoreMaskBlank")));
            this.lblFind.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lblFind.Properties.Mask.MaskType")));
            this.lblFind.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lblFind.Properties.Mask.PlaceHolder")));
            this.lblFind.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lblFind.Properties.Mask.SaveLiteral")));
            this.lblFind.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lblFind.Properties.Mask.ShowPlaceHolders")));
            this.lblFind.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lblFind.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lblFind.Properties.NullValuePrompt = resources.GetString("lblFind.Properties.NullValuePrompt");
            this.lblFind.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lblFind.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblPrint
            // 
            resources.ApplyResources(this.lblPrint, "lblPrint");
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Properties.AccessibleDescription = resources.GetString("lblPrint.Properties.AccessibleDescription");
            this.lblPrint.Properties.AccessibleName = resources.GetString("lblPrint.Properties.AccessibleName");
            this.lblPrint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPrint.Properties.Appearance.BackColor")));
            this.lblPrint.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblPrint.Properties.Appearance.GradientMode")));
            this.lblPrint.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblPrint.Properties.Appearance.Image")));
            this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
            this.lblPrint.Properties.AutoHeight = ((bool)(resources.GetObject("lblPrint.Properties.AutoHeight")));
            this.lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblPrint.Properties.Caption = resources.GetString("lblPrint.Properties.Caption");
            this.lblPrint.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblPrint.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lblPrint.Properties.Mask.AutoComplete")));
            this.lblPrint.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lblPrint.Properties.Mask.BeepOnError")));
            this.lblPrint.Properties.Mask.EditMask = resources.GetString("lblPrint.Properties.Mask.EditMask");
            this.lblPrint.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lblPrint.Properties.Mask.IgnoreMaskBlank")));
            this.lblPrint.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lblPrint.Properties.Mask.MaskType")));
            this.lblPrint.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lblPrint.Properties.Mask.PlaceHolder")));
            this.lblPrint.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lblPrint.Properties.Mask.SaveLiteral")));
            this.lblPrint.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lblPrint.Properties.Mask.ShowPlaceHolders")));
            this.lblPrint.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lblPrint.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lblPrint.Properties.NullValuePrompt = resources.GetString("lblPrint.Properties.NullValuePrompt");
            this.lblPrint.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lblPrint.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Name = "lblNew";
            this.lblNew.Properties.AccessibleDescription = resources.GetString("lblNew.Properties.AccessibleDescription");
            this.lblNew.Properties.AccessibleName = resources.GetString("lblNew.Properties.AccessibleName");
            this.lblNew.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.Appearance.BackColor")));
            this.lblNew.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblNew.Properties.Appearance.GradientMode")));
            this.lblNew.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblNew.Properties.Appearance.Image")));
            this.lblNew.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew.Properties.AutoHeight = ((bool)(resources.GetObject("lblNew.Properties.AutoHeight")));
            this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblNew.Properties.Caption = resources.GetString("lblNew.Properties.Caption");
            this.lblNew.Properties.LinkColor = System.Drawing.Color.DarkGoldenrod;
            this.lblNew.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lblNew.Properties.Mask.AutoComplete")));
            this.lblNew.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lblNew.Properties.Mask.BeepOnError")));
            this.lblNew.Properties.Mask.EditMask = resources.GetString("lblNew.Properties.Mask.EditMask");
            this.lblNew.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lblNew.Properties.Mask.IgnoreMaskBlank")));
            this.lblNew.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lblNew.Properties.Mask.MaskType")));
            this.lblNew.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lblNew.Properties.Mask.PlaceHolder")));
            this.lblNew.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lblNew.Properties.Mask.SaveLiteral")));
            this.lblNew.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lblNew.Properties.Mask.ShowPlaceHolders")));
            this.lblNew.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lblNew.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lblNew.Properties.NullValuePrompt = resources.GetString("lblNew.Properties.NullValuePrompt");
            this.lblNew.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lblNew.Properties.NullValuePromptShowForEmptyValue")));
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
            this.barSubItem2,
            this.barSubItem3,
            this.bbiDesignDocStyle,
            this.bbiDesignList,
            this.bbiDesignDetailList,
            this.bbiDesignOutstandingList,
            this.bbiDesignDetailOutstanding,
            this.bbiReport,
            this.barSubItem4,
            this.barButtonItem1,
            this.barBtnDocStyleReportControl});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 13;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem3
            // 
            resources.ApplyResources(this.barSubItem3, "barSubItem3");
            this.barSubItem3.Id = 3;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesignDocStyle),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesignList),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesignDetailList),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesignOutstandingList, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesignDetailOutstanding),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiReport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDocStyleReportControl)});
            this.barSubItem3.MergeOrder = 1;
            this.barSubItem3.Name = "barSubItem3";
            // 
            // bbiDesignDocStyle
            // 
            resources.ApplyResources(this.bbiDesignDocStyle, "bbiDesignDocStyle");
            this.bbiDesignDocStyle.Id = 4;
            this.bbiDesignDocStyle.Name = "bbiDesignDocStyle";
            this.bbiDesignDocStyle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDocStyle_ItemClick);
            // 
            // bbiDesignList
            // 
            resources.ApplyResources(this.bbiDesignList, "bbiDesignList");
            this.bbiDesignList.Id = 5;
            this.bbiDesignList.Name = "bbiDesignList";
            this.bbiDesignList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignList_ItemClick);
            // 
            // bbiDesignDetailList
            // 
            resources.ApplyResources(this.bbiDesignDetailList, "bbiDesignDetailList");
            this.bbiDesignDetailList.Id = 6;
            this.bbiDesignDetailList.Name = "bbiDesignDetailList";
            this.bbiDesignDetailList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignDetailList_ItemClick);
            // 
            // bbiDesignOutstandingList
            // 
            resources.ApplyResources(this.bbiDesignOutstandingList, "bbiDesignOutstandingList");
            this.bbiDesignOutstandingList.Id = 7;
            this.bbiDesignOutstandingList.Name = "bbiDesignOutstandingList";
            this.bbiDesignOutstandingList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignOut_ItemClick);
            // 
            // bbiDesignDetailOutstanding
            // 
            resources.ApplyResources(this.bbiDesignDetailOutstanding, "bbiDesignDetailOutstanding");
            this.bbiDesignDetailOutstanding.Id = 8;
            this.bbiDesignDetailOutstanding.Name = "bbiDesignDetailOutstanding";
            this.bbiDesignDetailOutstanding.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDetailOut_ItemClick);
            // 
            // bbiReport
            // 
            resources.ApplyResources(this.bbiReport, "bbiReport");
            this.bbiReport.Id = 9;
            this.bbiReport.Name = "bbiReport";
            this.bbiReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiReport_ItemClick);
            // 
            // barBtnDocStyleReportControl
            // 
            resources.ApplyResources(this.barBtnDocStyleReportControl, "barBtnDocStyleReportControl");
            this.barBtnDocStyleReportControl.Id = 12;
            this.barBtnDocStyleReportControl.Name = "barBtnDocStyleReportControl";
            this.barBtnDocStyleReportControl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDocStyleReportControl_ItemClick);
            // 
            // barSubItem4
            // 
            resources.ApplyResources(this.barSubItem4, "barSubItem4");
            this.barSubItem4.Id = 10;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
            this.barSubItem4.MergeOrder = 1;
            this.barSubItem4.Name = "barSubItem4";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 11;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 2;
            this.barSubItem2.MergeOrder = 1;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Goods_Received_Note.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormGoodsReceivedNoteCmd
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
            this.Name = "FormGoodsReceivedNoteCmd";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormGoodsReceivedNoteCmd_FormClosed);
            this.Load += new System.EventHandler(this.FormGoodsReceivedNoteCmd_Load);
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
