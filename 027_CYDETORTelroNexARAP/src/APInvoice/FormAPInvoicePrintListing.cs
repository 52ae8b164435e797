/*
 * Lets a user filter AP invoice documents, lists the matches in a grid with a tick column, and
 * sends the ticked documents' keys to a report preview, print or designer. The constructor loads a
 * saved reporting-criteria object and copies its values into the combo boxes, date editors, check
 * boxes and filter selectors. The change handlers of those controls write back into the same
 * object, which is saved again on Closing and in Dispose. Basic inquiry searches with that object,
 * while advanced search uses its own criteria from a separate dialog; both refill one shared
 * DataTable in place and then run the script method OnFormInquiry. Whether the multi-currency
 * module is enabled decides which currency columns and filter controls show, and a module listener
 * reapplies that choice when the module changes.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Drawing;
using System.Windows.Forms;


using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.ActivityStream;
using  CYDETOR.TelroNex.Help;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.XtraUtils;


using CYDETOR.TelroNex.Report;
using Convert = CYDETOR.Data.Convert;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
#endregion

namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    /// <summary>
    /// The nested FormEventArgs classes at the end of this form hand its panels, grid, command and
    /// result table to the script methods OnFormInitialize and OnFormInquiry.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormAPInvoicePrintListing : DevExpress.XtraEditors.XtraForm
    {
        public static string myColumnName = null;

        #region Private Members

        /// <summary>
        /// Set once in the constructor and passed to every helper that needs the database context:
        /// module control, decimal settings, UDF setup, reports and activity log.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// The single result table for the form's whole life; each search refills this same
        /// instance, and it stays bound to gridControl1, with the boolean column "ToBeUpdate"
        /// holding each row's tick.
        /// </summary>
        private System.Data.DataTable myDataTable;
        /// <summary>
        /// Created once in the constructor; it runs both kinds of search, builds the report data
        /// source and is also handed to the script event arguments.
        /// </summary>
        private APInvoiceReportCommand myCommand;
        /// <summary>
        /// Created lazily on the first advanced search and then kept, so the advanced search dialog
        /// reopens with the choices made last time.
        /// </summary>
        private APInvoiceAdvanceCriteria myCriteria;
        /// <summary>
        /// Re-entrancy flag: BasicSearch returns at once while it is true, and both search paths
        /// reset it in a finally block so an exception cannot leave it set.
        /// </summary>
        private bool myInSearch = false;
        /// <summary>
        /// Shared state for the form: loaded in LoadCriteria, changed by the control event
        /// handlers, read by basic search and the reports, and saved by SaveCriteria.
        /// </summary>
        private APInvoiceReportingCriteria myReportingCriteria;
        /// <summary>
        /// Becomes true the first time ReloadAllColumns runs and is not set back to false here, so
        /// from then on every basic inquiry asks BuildSQLColumns for all columns.
        /// </summary>
        private bool myLoadAllColumns = false;

        #region Module Controll

        /// <summary>
        /// Kept in a field so that Dispose can remove the same delegate instance that the Load
        /// handler added to the module controller.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;

        #endregion

        #region Form Hook

        /// <summary>
        /// Initialized on gridView1 in the constructor; the double-click handler asks it whether
        /// the left button was the one pressed before drilling down.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;

        #endregion

        #region Script

        /// <summary>
        /// Script object for "APInvoicePrintListingReport"; the form calls its OnFormInitialize
        /// method on Load and its OnFormInquiry method after each search.
        /// </summary>
        private ScriptObject myScriptObject;

        #endregion

        #region Authentication

        /// <summary>
        /// Supplies the access-right checks for preview, print, drill-down and the design menu, and
        /// the login ID written to the activity log.
        /// </summary>
        private UserAuthentication myUserAuthentication;

        #endregion

        #endregion

        #region Designer Members

        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private CYDETOR.TelroNex.FilterUI.UCAPInvoiceSelector ucapInvoiceSelector1;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector ucCreditorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector1;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.Bar bar4;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barDesignReport;
        private DevExpress.XtraBars.BarButtonItem barReportOptions;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraEditors.CheckEdit chkEditShowControlAccount;
        private DevExpress.XtraEditors.CheckEdit chkEditShowCriteria;
        private DevExpress.XtraEditors.CheckEdit chkEditShowDepartment;
        private DevExpress.XtraEditors.CheckEdit chkEditShowProject;
        private DevExpress.XtraEditors.CheckEdit chkEditShowTransDesc;
        /// <summary>
        /// Its items are the CancelledDocumentOption names in enum order, so its SelectedIndex is
        /// cast straight to that enum.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbCancelledOption;
        /// <summary>
        /// Its item list can lose and regain the Currency entry in SetModuleFeature, so the
        /// selected index cannot be trusted to match the enum; the change handler matches on the
        /// text instead.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbEditGroupBy;
        /// <summary>
        /// Its SelectedIndex is cast to ListingSortByOption and also picks the sort column in
        /// SortByOption.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbEditSortBy;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.GroupControl gbDetailedGL;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.GroupControl gbReportOption;
        private DevExpress.XtraEditors.MemoEdit memoEdit_Criteria;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.PanelControl panelCenter;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelTop;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_Cancelled;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraGrid.Columns.GridColumn colAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        /// <summary>
        /// Bound to the "ToBeUpdate" column that marks rows for reporting; it cannot be moved,
        /// resized or hidden through the customization form.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colCheck;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn colJournalType;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierInvoiceNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPage1;
        private DevExpress.XtraTab.XtraTabPage tabPage2;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblArea;
        private System.Windows.Forms.Label lblCancelled;
        private System.Windows.Forms.Label lblCreditor;
        private System.Windows.Forms.Label lblCreditorType;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblDocNo;
        private System.Windows.Forms.Label lblPurchaseAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate2;

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns the shared table instance itself, so callers see the live rows and ticks,
        /// including rows added or replaced by the next search.
        /// </summary>
        public System.Data.DataTable MasterDataTable
        {
            get
            {
                return myDataTable;
            }
        }

        /// <summary>
        /// Get the Selected AP Invoice in string for telronex API Purpose
        /// </summary>
        public string SelectedDocNosInString
        {
            // Reading this property can show a message box and set DialogResult to None; when no
            // row is ticked it returns null rather than an empty string.
            get
            {
                return GenerateDocNosToString();
            }
        }

        /// <summary>
        /// Get the Selected AP Invoice DocKey in string for telronex report purpose
        /// </summary>
        public string SelectedDocKeysInString
        {
            // Collects the DocKey values of the ticked rows through CommonFunction.GetDocKeyList
            // and joins them with ArrayToString; with keys 101 and 205 ticked the result is "101,
            // 205", and with none ticked it is the empty string that preview and print test for.
            get
            {
                ArrayList toBeUpdate = new ArrayList(CommonFunction.GetDocKeyList("ToBeUpdate", myDataTable));

                return ArrayToString(toBeUpdate);
            }
        }
       
        public string ColumnName
        {
            get { return myColumnName; }
        }

        public APInvoiceReportingCriteria APInvoiceReportingCriteria
        {
            // Returns the live criteria object rather than a snapshot; preview and print pass it
            // to GetDocumentListingReportDataSource.
            get { return myReportingCriteria; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for FormAPInvoicePrintListing
        /// </summary>
        /// <param name="dbSetting">Database Setting</param>
        public FormAPInvoicePrintListing(DBSetting dbSetting)
        {
            // Must come first, because every later step works on designer-created controls.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // Created before any handler that calls RunMethod; the first of those calls happens in
            // the Load handler.
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "APInvoicePrintListingReport");

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            myCommand = APInvoiceReportCommand.Create(dbSetting);

            // The report type name must match the literal passed to ReportTool in preview, print
            // and design, so all five places have to change together.
            previewButton1.ReportType = "AP Invoice Listing";
            previewButton1.SetDBSetting(myDBSetting);

            printButton1.ReportType = "AP Invoice Listing";
            printButton1.SetDBSetting(myDBSetting);

            // Starts empty and without the tick column; the searches fill it and add "ToBeUpdate"
            // only when it is missing.
            myDataTable = new DataTable();

            // Must run before InitUserControls, which reads filter objects from
            // myReportingCriteria, and LoadCriteria is where that object is created or loaded.
            LoadCriteria();

            // Forces the grid to create its view now, so the search result control, UDF setup and
            // layout customizer below can attach to gridView1 before the form is shown.
            gridControl1.ForceInitialize();

            // Passes gridView1 and the name of the tick column that the form uses throughout.
            ucSearchResult1.Initialize(gridView1, "ToBeUpdate");
            UDFUtil udfHelper = new UDFUtil(myDBSetting);
            // Adds user-defined field columns for "APInvoice" to the grid, so BuildSQLColumns
            // later sees them among the view's columns.
            udfHelper.SetupListingReportGrid(gridView1, "APInvoice");

            // The layout customizer is not stored in a field; its only link back to this form is
            // the ReloadAllColumns callback, which reruns the search with every column.
            new CustomizeGridLayout(myDBSetting, this.Name, gridView1, new EventHandler(ReloadAllColumns));

            InitUserControls();

            // InitializeSettings sets the currency column visibility first, and InitFormControls
            // then applies field formats and adds the group summaries.
            InitializeSettings();
            InitFormControls();

            // Sets the design menu's visibility once now; the listener added two lines below calls
            // it again whenever the user's access rights change.
            RefreshDesignReport();

            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gridView1);

            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, @"A_P_Invoice_Entry.htm#ap011");

            // Writes a localized "opened" entry for the login user to the activity log.
            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(APInvoiceString.OpenedPrintAPInvoiceListingWindow, myUserAuthentication.LoginUserID), "");
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initialize Form Controls
        /// </summary>
        private void InitFormControls()
        {
            // Each AddField pairs a data field name with a format category; InitControls(this)
            // then applies those formats to the matching controls on this form.
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("DueDate", "Date");
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            formControlUtil.AddField("Total", "Currency");
            formControlUtil.AddField("LocalTotal", "Currency");
            formControlUtil.AddField("Tax", "Currency");
            formControlUtil.AddField("LocalTax", "Currency");
            formControlUtil.AddField("NetTotal", "Currency");
            formControlUtil.AddField("LocalNetTotal", "Currency");
            formControlUtil.AddField("PaymentAmt", "Currency");
            formControlUtil.AddField("LocalPaymentAmt", "Currency");
            formControlUtil.AddField("Outstanding", "Currency");
            formControlUtil.InitControls(this);

            // A single currency format with argument 0 is used for every summed group footer
            // below.
            string format = DecimalSetting.GetOrCreate(myDBSetting).GetCurrencyFormatString(0);
            // Adds one group count on DocNo and nine group sums on the amount fields, each
            // labelled with a localized string whose placeholder takes the format above.
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.Count, "{0}"));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Total", null, Localizer.GetString(GridGroupSummaryItemStringId.Total, format));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.LocalTotal, format));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Tax", null, Localizer.GetString(GridGroupSummaryItemStringId.Tax, format));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalTax", null, Localizer.GetString(GridGroupSummaryItemStringId.LocalTax, format));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "NetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.NetTotal, format));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalNetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.LocalNetTotal, format));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "PaymentAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.PaymentAmt, format));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalPaymentAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.LocalPaymentAmt, format));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Outstanding", null, Localizer.GetString(GridGroupSummaryItemStringId.Outstanding, format));
        }
        
        /// <summary>
        /// Save Criteria
        /// </summary>
        private void SaveCriteria()
        {
            // Uses the same file name as LoadCriteria, so renaming one without the other makes the
            // saved criteria disappear.
            PersistenceUtil.SaveUserSetting(myReportingCriteria, "APInvoiceDocumentListingReport.setting");
        }

        /// <summary>
        /// Load Criteria
        /// </summary>
        private void LoadCriteria()
        {
            // Items are added in enum order, which is why the lines below can set SelectedIndex by
            // casting an enum value to int.
            this.cbEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingGroupByOption)));
            this.cbEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            this.cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));

            dateEditFrom.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dateEditTo.DateTime = DateTime.Now.Date;

            // A null result means no saved setting exists, and a fresh criteria object is used
            // instead.
            myReportingCriteria = (APInvoiceReportingCriteria)PersistenceUtil.LoadUserSetting("APInvoiceDocumentListingReport.setting");
            if (myReportingCriteria == null)
            {
                myReportingCriteria = new APInvoiceReportingCriteria();
            }

            // These assignments fire the SelectedIndexChanged and CheckedChanged handlers;
            // myReportingCriteria must already be set here because several CheckedChanged handlers
            // use it without a null check.
            this.cbEditGroupBy.SelectedIndex = (int)myReportingCriteria.GroupBy;
            this.cbEditSortBy.SelectedIndex = (int)myReportingCriteria.SortBy;
            this.ucSearchResult1.KeepSearchResult = myReportingCriteria.KeepSearchResult;
            this.cbCancelledOption.SelectedIndex = (int)myReportingCriteria.IsPrintCancelled;
            this.chkEditShowCriteria.Checked = myReportingCriteria.IsShowCriteria;
            this.chkEditShowTransDesc.Checked = myReportingCriteria.IsShowTransactionDescription;
            this.chkEditShowProject.Checked = myReportingCriteria.IsShowProject;
            this.chkEditShowDepartment.Checked = myReportingCriteria.IsShowDepartment;
            this.chkEditShowControlAccount.Checked = myReportingCriteria.ShowControlAccount;

            // These replace the month-to-date defaults above with the criteria's own dates,
            // whether they come from the saved file or from a new object.
            dateEditFrom.DateTime = myReportingCriteria.FromDate;
            dateEditTo.DateTime = myReportingCriteria.ToDate;
        }
        /// <summary>
        /// Initialize User Controls
        /// </summary>
        private void InitUserControls()
        {
            // Each selector gets the filter object held inside myReportingCriteria, so the
            // criteria passed to the search and the reports carry those same objects.
            ucCurrencySelector1.Initialize(myDBSetting, myReportingCriteria.CurrencyFilter);
            ucCreditorSelector1.Initialize(myDBSetting, myReportingCriteria.CreditorFilter);
            ucPurchaseAgentSelector1.Initialize(myDBSetting, myReportingCriteria.AgentFilter);
            ucapInvoiceSelector1.Initialize(myDBSetting, myReportingCriteria.DocumentFilter);
            ucAreaSelector1.Initialize(myDBSetting, myReportingCriteria.AreaFilter);
            ucCreditorTypeSelector1.Initialize(myDBSetting, myReportingCriteria.CreditorTypeFilter);
        }

        /// <summary>
        /// Initialize Settings
        /// </summary>
        private void InitializeSettings()
        {
            // With multi-currency on, currency code, rate and local net total take visible
            // positions 8, 9 and 10, while local tax, payment and total stay hidden but can be
            // added from the customization form. With it off, all six columns are hidden
            // (VisibleIndex -1) and left out of the customization form.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                colCurrencyCode.VisibleIndex = 8;
                colCurrencyRate.VisibleIndex = 9;
                colLocalNetTotal.VisibleIndex = 10;
                colLocalTax.VisibleIndex = -1;
                colLocalPaymentAmt.VisibleIndex = -1;
                colLocalTotal.VisibleIndex = -1;
                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
                colCurrencyRate.OptionsColumn.ShowInCustomizationForm = true;
                colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = true;
                colLocalTax.OptionsColumn.ShowInCustomizationForm = true;
                colLocalPaymentAmt.OptionsColumn.ShowInCustomizationForm = true;
                colLocalTotal.OptionsColumn.ShowInCustomizationForm = true;
            }
            else
            {
                colCurrencyCode.VisibleIndex = -1;
                colCurrencyRate.VisibleIndex = -1;
                colLocalNetTotal.VisibleIndex = -1;
                colLocalTax.VisibleIndex = -1;
                colLocalPaymentAmt.VisibleIndex = -1;
                colLocalTotal.VisibleIndex = -1;
                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
                colCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;
                colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = false;
                colLocalTax.OptionsColumn.ShowInCustomizationForm = false;
                colLocalPaymentAmt.OptionsColumn.ShowInCustomizationForm = false;
                colLocalTotal.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        /// <summary>
        /// Add New Column
        /// </summary>
        private void AddNewColumn()
        {
            // Adds a nullable boolean column that defaults to false; callers check IndexOf first
            // because adding a second column with the same name makes DataColumnCollection.Add
            // throw DuplicateNameException.
            DataColumn col = new DataColumn();
            col.DataType = typeof(bool);
            col.AllowDBNull = true;
            col.Caption = "Check";
            col.ColumnName = "ToBeUpdate";
            col.DefaultValue = false;
            myDataTable.Columns.Add(col);
        }

        /// <summary>
        /// Basic Search: get the search result base on the assign basic search parameter
        /// </summary>
        /// <param name="isSearchAll"></param>
        private void BasicSearch(bool isSearchAll)
        {
            // A second call while a search is running does nothing and returns silently.
            if (myInSearch)
                return;

            myInSearch = true;
            // Commits any pending cell edit, such as a tick, before the grid is detached from the
            // table.
            GridViewUtils.UpdateData(gridView1);
            // Unbinds the grid while the command refills the shared table, and binds it again only
            // after the fill and the column check succeed.
            gridControl1.DataSource = null;
            try
            {
                gridControl1.MainView.UpdateCurrentRow();

                // Copies the keep-result choice from the search result control into the criteria
                // before the command reads it.
                myReportingCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

                // Builds the select list from the grid view's columns; isSearchAll true asks for
                // all columns, as ReloadAllColumns does.
                string selectTableColumns = CommonFunction.BuildSQLColumns(isSearchAll, gridView1.Columns.View);

                // Fills myDataTable in place and receives the tick column name as well.
                myCommand.DocumentListingBasicSearch(myReportingCriteria, selectTableColumns, myDataTable, "ToBeUpdate");

                // The tick column is added after the first fill, once the table holds the result
                // columns.
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    AddNewColumn();

                gridControl1.DataSource = myDataTable;
            }
            finally
            {
                // The flag is always reset; if the search throws, the exception propagates to the
                // caller and the OnFormInquiry script call below is skipped.
                myInSearch = false;
            }

            // The script receives the form's panels, tab control, grid, the filled table and the
            // command, and may change any of them after each inquiry.
            FormInquiryEventArgs e = new FormInquiryEventArgs(panelTop, panelCenter, tabControl1, gridControl1, this, myDataTable, myCommand);
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Advance Search: get the search result base on criteria setup by user at AP Invoice Advance Search form
        /// </summary>
        private void AdvanceSearch()
        {
            // Created once and reused, so the criteria built in the dialog carry over to the next
            // advanced search.
            if (myCriteria == null)
                myCriteria = new APInvoiceAdvanceCriteria(myDBSetting);

            // Copies the keep-result choice into the advanced criteria before the dialog opens.
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            using (FilterUI.FormAdvancedSearch frm = new CYDETOR.TelroNex.FilterUI.FormAdvancedSearch(myCriteria, myDBSetting))
            {
                // Nothing changes when the dialog is cancelled; the existing result and criteria
                // text stay as they were.
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Unlike BasicSearch, this path adds the tick column before the search runs.
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                        AddNewColumn();

                    // Shows the advanced criteria as readable lines on the criteria tab, replacing
                    // whatever basic inquiry wrote there.
                    memoEdit_Criteria.Lines = myCriteria.BuildReadableTextArray();
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    // The previous cursor is saved so the finally block can restore it even if the
                    // search throws.
                    Cursor currentCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    myInSearch = true;
                    gridControl1.DataSource = null;
                    try
                    {
                        // Always requests only the columns of the current grid layout, even after
                        // ReloadAllColumns has set myLoadAllColumns.
                        string selectedColumn = CommonFunction.BuildSQLColumns(false, gridView1.Columns.View);

                        myCommand.AdvanceSearch(myCriteria, selectedColumn, myDataTable, "ToBeUpdate");
                        gridControl1.DataSource = myDataTable;
                        // Ticks every row of the new result, so a following preview or print
                        // covers the whole result by default.
                        ucSearchResult1.CheckAll();
                        
                    }
                    catch (CYDETOR.Application.AppException appEx)
                    {
                        // Only AppException is caught and shown; other exceptions propagate after
                        // the finally block resets the flag and the cursor.
                        AppMessage.ShowErrorMessage(appEx.Message);
                    }
                    finally
                    {
                        myInSearch = false;
                        Cursor.Current = currentCursor;
                    }

                    // Runs even after a caught AppException, so the script may receive a table
                    // that was not refilled.
                    FormInquiryEventArgs e = new FormInquiryEventArgs(panelTop, panelCenter, tabControl1, gridControl1, this, myDataTable, myCommand);
                    myScriptObject.RunMethod("OnFormInquiry", new Type[] { e.GetType() }, new object[] { e });
                }
            }
        }

        /// <summary>
        /// Generate AP Invoice DocNos to string
        /// </summary>
        /// <returns>Generated DocNos String</returns>
        private string GenerateDocNosToString()
        {
            // Commits the grid's pending edit first, so a tick made just before this call is
            // included in the selection.
            GridViewUtils.UpdateData(gridView1);
            // Selects the rows whose "ToBeUpdate" value is true; false or null ticks are left out.
            DataRow[] rows = myDataTable.Select("ToBeUpdate = True");

            // When nothing is ticked the user is told, DialogResult is set to None so that a modal
            // host stays open, and null is returned.
            if (rows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_APInvoiceRecordNotSelected));
                this.DialogResult = DialogResult.None;
                return null;
            }

            // Each DocNo is wrapped in single quotes and separated by ", "; ticked rows "A1" and
            // "B2" give "'A1', 'B2'".
            string docNos = "";
            foreach (DataRow row in rows)
            {
                if (docNos.Length != 0)
                    docNos += ", ";

                docNos += "'" + row["DocNo"].ToString() + "'";
            }

            return docNos;
        }

        /// <summary>
        /// Callback from CustomizeGridLayout; it sets myLoadAllColumns permanently and reruns the
        /// basic search with every column.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            BasicSearch(true);
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Compares the selected text with each localized option name because SetModuleFeature can
        /// remove Currency from the list, which shifts every later item up by one index. If the
        /// text matches no option, GroupBy keeps its old value.
        /// </summary>
        private void cbEditGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.None))
                    myReportingCriteria.GroupBy = ListingGroupByOption.None;
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.CreditorCode))
                    myReportingCriteria.GroupBy = ListingGroupByOption.CreditorCode;
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.CreditorType))
                    myReportingCriteria.GroupBy = ListingGroupByOption.CreditorType;
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Agent))
                    myReportingCriteria.GroupBy = ListingGroupByOption.Agent;
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Currency))
                    myReportingCriteria.GroupBy = ListingGroupByOption.Currency;
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Area))
                    myReportingCriteria.GroupBy = ListingGroupByOption.Area;
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Date))
                    myReportingCriteria.GroupBy = ListingGroupByOption.Date;
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Month))
                    myReportingCriteria.GroupBy = ListingGroupByOption.Month;
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Year))
                    myReportingCriteria.GroupBy = ListingGroupByOption.Year;
            }
        }

        /// <summary>
        /// The null guard matters because this handler can fire while LoadCriteria fills the combo
        /// box, before the criteria object exists.
        /// </summary>
        private void cbEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria == null)
                return;

            // Stores the index only when it differs from the current value, cast straight to the
            // enum in item order.
            if ((int)myReportingCriteria.SortBy != this.cbEditSortBy.SelectedIndex)
                myReportingCriteria.SortBy = (ListingSortByOption)this.cbEditSortBy.SelectedIndex;

            // Re-sorts the grid at once whenever an item is selected, without waiting for a new
            // inquiry.
            if ((this.cbEditSortBy).Text != "")
                SortByOption();
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shows or hides the whole criteria panel and swaps the button caption between the
        /// localized Hide Options and Show Options texts.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            this.panelTop.Visible = !this.panelTop.Visible;

            if (this.panelTop.Visible)
                this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
            else
                this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
        }

        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            AdvanceSearch();
        }

        /// <summary>
        /// Bound to the Inquiry button and, through the KeyDown handler, to F9; preview and print
        /// also call it through PerformClick when the grid has no data.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            // The dates are copied into the criteria before validation, so a rejected range is
            // still stored and later saved.
            myReportingCriteria.FromDate = dateEditFrom.DateTime;
            myReportingCriteria.ToDate = dateEditTo.DateTime;

            // A cleared date editor can hold DBNull; it is turned into null so the test below
            // treats it as "no To date".
            if (dateEditFrom.EditValue == DBNull.Value)
                dateEditFrom.EditValue = null;

            if (dateEditTo.EditValue == DBNull.Value)
                dateEditTo.EditValue = null;

            // Checked only when a To date is set; a From date later than the To date shows an
            // error, focuses the From editor and stops before searching.
            if (dateEditTo.EditValue != null && this.dateEditFrom.DateTime > this.dateEditTo.DateTime)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DataRangeIncorrectly_FromDateIsLargerThanToDate));
                this.dateEditFrom.Focus();
                return;
            }

            // Passes myLoadAllColumns, so once the grid layout has asked for every column, all
            // later inquiries request them too.
            BasicSearch(myLoadAllColumns);

            // The fill replaces the grid's data, so the chosen sort is applied again afterwards.
            if (this.cbEditSortBy.Text != "")
                SortByOption();

            // Ticks every returned row, so a following preview or print covers the whole result.
            ucSearchResult1.CheckAll();

            memoEdit_Criteria.Lines = myReportingCriteria.ReadableTextArray;
            // Options can be toggled only once the grid has a data source.
            this.sbtnToggleOptions.Enabled = this.gridControl1.DataSource != null;
            this.gridControl1.Focus();

            // Logs the inquiry together with the criteria text just shown on the criteria tab.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(APInvoiceString.InquiredPrintAPInvoiceListing, myUserAuthentication.LoginUserID), memoEdit_Criteria.Text);
        }

        private void cbCancelledOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the index cast straight to CancelledDocumentOption, relying on the item order
            // set up in LoadCriteria.
            if (myReportingCriteria != null)
                myReportingCriteria.IsPrintCancelled = (CancelledDocumentOption)this.cbCancelledOption.SelectedIndex;
        }

        private void FormAPInvoiceList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Dispose calls SaveCriteria as well, so a normal close saves the criteria twice.
            SaveCriteria();
        }

        /// <summary>
        /// Works even when a child control has focus, because KeyPreview is set in the designer. F9
        /// runs inquiry, F8 preview, F7 print and F6 toggles the options; each key acts only if its
        /// button is enabled.
        /// </summary>
        private void FormAPInvoicePrintSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (this.sbtnInquiry.Enabled)
                    this.sbtnInquiry.PerformClick();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (this.previewButton1.Enabled)
                    this.previewButton1.PerformClick();
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (this.printButton1.Enabled)
                    this.printButton1.PerformClick();
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (this.sbtnToggleOptions.Enabled)
                    this.sbtnToggleOptions.PerformClick();
            }
        }

        private void chkEditShowCriteria_CheckedChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
                myReportingCriteria.IsShowCriteria = this.chkEditShowCriteria.Checked;
        }

        /// <summary>
        /// Help to change array list to string
        /// </summary>
        /// <param name="list">List need to change</param>
        /// <returns>String</returns>
        public static string ArrayToString(ArrayList list)
        {
            // Puts ", " only between items; an empty list gives "", and [7, 9, 12] gives "7, 9,
            // 12".
            System.Text.StringBuilder newString = new System.Text.StringBuilder();
            for (int c = 0; c < list.Count; c++)
            {
                newString.Append(list[c]);

                if (c != list.Count - 1)
                {
                    newString.Append(", ");
                }
            }
            return newString.ToString();
        }

        private void chkEditShowTransDesc_CheckedChanged(object sender, EventArgs e)
        {
            // No null check here; this handler relies on LoadCriteria assigning the criteria
            // before it sets the check boxes.
            myReportingCriteria.IsShowTransactionDescription = this.chkEditShowTransDesc.Checked;
        }

        private void chkEditShowProject_CheckedChanged(object sender, EventArgs e)
        {
            myReportingCriteria.IsShowProject = this.chkEditShowProject.Checked;
        }

        private void chkEditShowDepartment_CheckedChanged(object sender, EventArgs e)
        {
            myReportingCriteria.IsShowDepartment = this.chkEditShowDepartment.Checked;
        }

        /// <summary>
        /// Applies the module layout first, then listens for later module changes, and only then
        /// calls the script's OnFormInitialize with the finished layout.
        /// </summary>
        private void FormAPInvoicePrintSearch_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

            FormInitializeEventArgs eventArgs2 = new FormInitializeEventArgs(panelTop, panelCenter, tabControl1, gridControl1, this, myCommand);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { eventArgs2.GetType() }, new object[] { eventArgs2 });
        }

        private void SetModuleFeature()
        {
            // InitializeSettings is run again here because the multi-currency setting can change
            // while the form is open.
            ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            InitializeSettings();
            int left = 0;
            int top = 0;

            if (moduleController.MultiCurrency.Enable == false)
            {
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;

                // Layout values are 96-DPI design units scaled by AutoScaleDimensions; at a width
                // of 120 (125%) the selector's left of 128 becomes 120 / 96 × 128 = 160. Without
                // the currency row, the Area and Cancelled rows move up by 22 units and the
                // advanced search button by 20.
                left = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width / 96f) * 4f)));
                top = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height / 96f) * 114f)));
                this.lblArea.Location = new System.Drawing.Point(left, top);

                left = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width / 96f) * 128f)));
                top = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height / 96f) * 112f)));
                this.ucAreaSelector1.Location = new System.Drawing.Point(left, top);

                left = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width / 96f) * 4f)));
                top = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height / 96f) * 136f)));
                this.lblCancelled.Location = new System.Drawing.Point(left, top);

                left = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width / 96f) * 128f)));
                top = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height / 96f) * 134f)));
                this.cbCancelledOption.Location = new System.Drawing.Point(left, top);

                left = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width / 96f) * 378f)));
                top = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height / 96f) * 134f)));
                this.simpleButtonAdvanceSearch.Location = new System.Drawing.Point(left, top);

                left = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width / 96f) * 270f)));
                top = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height / 96f) * 100f)));
                gbDetailedGL.Size = new System.Drawing.Size(left, top);

                left = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width / 96f) * 270f)));
                top = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height / 96f) * 96f)));
                gbReportOption.Size = new System.Drawing.Size(left, top);

                // The filter group shrinks from 202 to 184 units of height when the currency row
                // is hidden; the other two group boxes get the same size in both branches.
                left = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width / 96f) * 510f)));
                top = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height / 96f) * 184f)));

                gbFilter.Size = new System.Drawing.Size(left, top);

                // Removing Currency from the group-by list is why the group-by handler matches on
                // text rather than index.
                if (this.cbEditGroupBy.Properties.Items.Contains(Localizer.GetString(ListingGroupByOption.Currency)))
                {
                    this.cbEditGroupBy.Properties.Items.BeginUpdate();
                    this.cbEditGroupBy.Properties.Items.Remove(Localizer.GetString(ListingGroupByOption.Currency));
                    this.cbEditGroupBy.Properties.Items.EndUpdate();
                }
            }
            else
            {
                lblCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;

                left = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width / 96f) * 4f)));
                top = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height / 96f) * 136f)));
                this.lblArea.Location = new System.Drawing.Point(left, top);

                left = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width / 96f) * 128f)));
                top = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height / 96f) * 134f)));
                this.ucAreaSelector1.Location = new System.Drawing.Point(left, top);

                left = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width / 96f) * 4f)));
                top = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height / 96f) * 158f)));
                this.lblCancelled.Location = new System.Drawing.Point(left, top);

                left = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width / 96f) * 128f)));
                top = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height / 96f) * 156f)));
                this.cbCancelledOption.Location = new System.Drawing.Point(left, top);

                left = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width / 96f) * 378f)));
                top = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height / 96f) * 154f)));
                this.simpleButtonAdvanceSearch.Location = new System.Drawing.Point(left, top);

                left = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width / 96f) * 270f)));
                top = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height / 96f) * 100f)));
                gbDetailedGL.Size = new System.Drawing.Size(left, top);

                left = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width / 96f) * 270f)));
                top = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height / 96f) * 96f)));
                gbReportOption.Size = new System.Drawing.Size(left, top);

                left = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Width / 96f) * 510f)));
                top = Convert.ToInt32(Math.Round((((float)this.AutoScaleDimensions.Height / 96f) * 202f)));
                gbFilter.Size = new System.Drawing.Size(left, top);

                // Reinserts Currency at index 4, its place in enum order, only when it is missing,
                // so repeated notifications cannot add it twice.
                if (this.cbEditGroupBy.Properties.Items.Contains(Localizer.GetString(ListingGroupByOption.Currency)) == false)
                {
                    this.cbEditGroupBy.Properties.Items.BeginUpdate();
                    this.cbEditGroupBy.Properties.Items.Insert(4, Localizer.GetString(ListingGroupByOption.Currency));
                    this.cbEditGroupBy.Properties.Items.EndUpdate();
                }
            }
        }

        private void InvokeModuleFeature(ModuleController controller)
        {
            // BeginInvoke queues SetModuleFeature on the form's UI thread, so the layout changes
            // run there whichever thread raised the module notification.
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        private void repositoryItemTextEdit_Cancelled_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            // A null value is left unchanged; "T" is shown as "Cancelled" and any other value as
            // an empty cell.
            if (e.Value == null)
                return;

            if (e.Value.ToString() == "T")
                e.Value = "Cancelled";
            else
                e.Value = "";
        }

        private void previewButton1_Preview(object sender, PrintEventArgs e)
        {
            // Without the preview access right the handler returns, and the check receives the
            // form as its owner.
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_IV_LISTING_REPORT_PREVIEW", this))
                return;

            // If no inquiry has run yet, it runs one now with the current criteria; because
            // inquiry ticks every row, all results are then previewed.
            if (this.gridControl1.DataSource == null)
            {
                this.sbtnInquiry.PerformClick();
            }

            // Rows are selected by DocKey here, not by DocNo as in SelectedDocNosInString.
            string docKeys = SelectedDocKeysInString;
            if (docKeys == "")
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoRecordSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            // A second command instance supplies ReportOption, while the data source comes from
            // the form's own command.
            APInvoiceReportCommand cmd = APInvoiceReportCommand.Create(myDBSetting);
            // Carries the localized title, the print and export access codes, and the readable
            // criteria text for the report.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(APInvoiceString.PrintAPInvoiceListing), "AP_IV_LISTING_REPORT_PRINT", "AP_IV_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);

            ReportTool.PreviewReport("AP Invoice Listing",
               myCommand.GetDocumentListingReportDataSource(docKeys, this.APInvoiceReportingCriteria),
               myDBSetting,
               e.DefaultReport,
               false,
               cmd.ReportOption,
               reportInfo);
        }

        private void printButton1_Print(object sender, PrintEventArgs e)
        {
            // Same flow as preview, but gated by the print access code and ending in PrintReport.
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_IV_LISTING_REPORT_PRINT", this))
                return;

            if (this.gridControl1.DataSource == null)
            {
                this.sbtnInquiry.PerformClick();
            }

            string docKeys = SelectedDocKeysInString;
            if (docKeys == "")
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoRecordSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            APInvoiceReportCommand cmd = APInvoiceReportCommand.Create(myDBSetting);
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(APInvoiceString.PrintAPInvoiceListing), "AP_IV_LISTING_REPORT_PRINT", "AP_IV_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);

            ReportTool.PrintReport("AP Invoice Listing",
               myCommand.GetDocumentListingReportDataSource(docKeys, this.APInvoiceReportingCriteria),
               myDBSetting,
               e.DefaultReport, cmd.ReportOption, reportInfo);
        }

        private void chkEditShowControlAccount_CheckedChanged(object sender, EventArgs e)
        {
            myReportingCriteria.ShowControlAccount = this.chkEditShowControlAccount.Checked;
        }

        private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the designer for the same report type name that preview and print use.
            ReportTool.DesignReport("AP Invoice Listing", myDBSetting);
        }

        public virtual void RefreshDesignReport()
        {
            // Shows the design menu item only to users who have the TOOLS_RPT_SHOW right; it is
            // public virtual and is also called by the access-right listener.
            bool isAccessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignListingStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(isAccessible);
        }

        /// <summary>
        /// Sort the grid by the selected sort option
        /// </summary>
        private void SortByOption()
        {
            // The sort index picks the position in the columns array: 0 sorts ascending by DocNo,
            // 1 ascending by DocDate, and any other value clears both sorts.
            ListingSortByOption sortByOption = (ListingSortByOption)this.cbEditSortBy.SelectedIndex;
            string[] columns = new string[] { "DocNo", "DocDate" };

            for (int i = 0; i < columns.Length; i++)
            {
                string name = columns[i];
                this.gridView1.Columns[name].SortOrder = i == (int)sortByOption ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.None;
            }
        }
        
        private void GoToDocument()
        {
            // Reads the focused row of the focused view; GetDataRow returns null for a group row
            // or when no row has focus, and then nothing opens.
            GridView grid = (GridView)this.gridControl1.FocusedView;

            DataRow row = grid.GetDataRow(grid.FocusedRowHandle);

            if (row != null)
            {
                string docType = "PB";
                // DocKey must be present in the result and convertible to a 64-bit integer, and
                // the document opens under the fixed type code given above.
                long docKey = Convert.ToInt64(row["DocKey"]);
                DocumentDispatcher.Open(myDBSetting, docType, docKey);
            }
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // Drill-down happens only for a left-button double-click on a data row, and only for
            // users who have the SYS_BHV_DRILLDOWN right.
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow
                && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        private void gridView1_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            // Drawing of the group panel is handed to the shared helper with the form's database
            // setting.
            CYDETOR.TelroNex.CommonAccounting.CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting, true);
        }
        
        #endregion

        #region Form Method

        protected override void Dispose(bool disposing)
        {
            // Saves the criteria and removes the module listener before disposing components; both
            // steps run whether or not disposing is true.
            SaveCriteria();
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout; ApplyResources supplies captions, positions and sizes that
        /// SetModuleFeature and InitializeSettings adjust at run time. It also wires the Load,
        /// Closing and KeyDown handlers and sets KeyPreview.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAPInvoicePrintListing));
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplierInvoiceNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_Cancelled = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.tabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit_Criteria = new DevExpress.XtraEditors.MemoEdit();
            this.panelTop = new DevExpress.XtraEditors.PanelControl();
            this.gbDetailedGL = new DevExpress.XtraEditors.GroupControl();
            this.chkEditShowControlAccount = new DevExpress.XtraEditors.CheckEdit();
            this.chkEditShowTransDesc = new DevExpress.XtraEditors.CheckEdit();
            this.chkEditShowProject = new DevExpress.XtraEditors.CheckEdit();
            this.chkEditShowDepartment = new DevExpress.XtraEditors.CheckEdit();
            this.gbReportOption = new DevExpress.XtraEditors.GroupControl();
            this.chkEditShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.cbEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.label7 = new System.Windows.Forms.Label();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.ucapInvoiceSelector1 = new CYDETOR.TelroNex.FilterUI.UCAPInvoiceSelector();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.ucPurchaseAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector();
            this.ucCreditorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector();
            this.ucCreditorSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            this.cbCancelledOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblCreditor = new System.Windows.Forms.Label();
            this.lblCreditorType = new System.Windows.Forms.Label();
            this.lblPurchaseAgent = new System.Windows.Forms.Label();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.lblArea = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
            this.panelCenter = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar4 = new DevExpress.XtraBars.Bar();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.colDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailedGL)).BeginInit();
            this.gbDetailedGL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowControlAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowTransDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowDepartment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).BeginInit();
            this.gbReportOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCenter)).BeginInit();
            this.panelCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPage1;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPage1,
            this.tabPage2});
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gridControl1);
            this.tabPage1.Controls.Add(this.ucSearchResult1);
            this.tabPage1.Name = "tabPage1";
            resources.ApplyResources(this.tabPage1, "tabPage1");
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEdit_Cancelled});
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCheck,
            this.colDocNo,
            this.colSupplierInvoiceNo,
            this.colDocDate,
            this.colDocDate2,
            this.colCreditorCode,
            this.colCompanyName,
            this.colDescription,
            this.colNetTotal,
            this.colOutstanding,
            this.colCurrencyCode,
            this.colDisplayTerm,
            this.colAgent,
            this.colTotal,
            this.colLocalTotal,
            this.colCurrencyRate,
            this.colLocalNetTotal,
            this.colTax,
            this.colLocalTax,
            this.colCancelled,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colCreatedTimeStamp,
            this.colCreatedUserID,
            this.colPaymentAmt,
            this.colLocalPaymentAmt,
            this.colJournalType,
            this.colDueDate,
            this.colTaxDate});
            this.gridView1.GridControl = this.gridControl1;
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridView1_CustomDrawGroupPanel);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colCheck
            // 
            this.colCheck.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colCheck.FieldName = "ToBeUpdate";
            this.colCheck.Name = "colCheck";
            this.colCheck.OptionsColumn.AllowIncrementalSearch = false;
            this.colCheck.OptionsColumn.AllowMove = false;
            this.colCheck.OptionsColumn.AllowSize = false;
            this.colCheck.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.colCheck, "colCheck");
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colSupplierInvoiceNo
            // 
            resources.ApplyResources(this.colSupplierInvoiceNo, "colSupplierInvoiceNo");
            this.colSupplierInvoiceNo.FieldName = "SupplierInvoiceNo";
            this.colSupplierInvoiceNo.Name = "colSupplierInvoiceNo";
            this.colSupplierInvoiceNo.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            // 
            // colCreditorCode
            // 
            resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
            this.colCreditorCode.FieldName = "CreditorCode";
            this.colCreditorCode.Name = "colCreditorCode";
            this.colCreditorCode.OptionsColumn.AllowEdit = false;
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colNetTotal
            // 
            resources.ApplyResources(this.colNetTotal, "colNetTotal");
            this.colNetTotal.FieldName = "NetTotal";
            this.colNetTotal.Name = "colNetTotal";
            this.colNetTotal.OptionsColumn.AllowEdit = false;
            this.colNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colNetTotal.Summary"))))});
            // 
            // colOutstanding
            // 
            resources.ApplyResources(this.colOutstanding, "colOutstanding");
            this.colOutstanding.FieldName = "Outstanding";
            this.colOutstanding.Name = "colOutstanding";
            this.colOutstanding.OptionsColumn.AllowEdit = false;
            this.colOutstanding.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colOutstanding.Summary"))))});
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // colDisplayTerm
            // 
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            this.colDisplayTerm.FieldName = "DisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            this.colDisplayTerm.OptionsColumn.AllowEdit = false;
            // 
            // colAgent
            // 
            resources.ApplyResources(this.colAgent, "colAgent");
            this.colAgent.FieldName = "PurchaseAgent";
            this.colAgent.Name = "colAgent";
            this.colAgent.OptionsColumn.AllowEdit = false;
            // 
            // colTotal
            // 
            resources.ApplyResources(this.colTotal, "colTotal");
            this.colTotal.FieldName = "Total2";
            this.colTotal.Name = "colTotal";
            this.colTotal.OptionsColumn.AllowEdit = false;
            this.colTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTotal.Summary"))))});
            // 
            // colLocalTotal
            // 
            resources.ApplyResources(this.colLocalTotal, "colLocalTotal");
            this.colLocalTotal.FieldName = "LocalTotal2";
            this.colLocalTotal.Name = "colLocalTotal";
            this.colLocalTotal.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            this.colCurrencyRate.OptionsColumn.AllowEdit = false;
            // 
            // colLocalNetTotal
            // 
            resources.ApplyResources(this.colLocalNetTotal, "colLocalNetTotal");
            this.colLocalNetTotal.FieldName = "LocalNetTotal";
            this.colLocalNetTotal.Name = "colLocalNetTotal";
            this.colLocalNetTotal.OptionsColumn.AllowEdit = false;
            this.colLocalNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalNetTotal.Summary"))))});
            // 
            // colTax
            // 
            resources.ApplyResources(this.colTax, "colTax");
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            this.colTax.OptionsColumn.AllowEdit = false;
            this.colTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTax.Summary"))))});
            // 
            // colLocalTax
            // 
            resources.ApplyResources(this.colLocalTax, "colLocalTax");
            this.colLocalTax.FieldName = "LocalTax";
            this.colLocalTax.Name = "colLocalTax";
            this.colLocalTax.OptionsColumn.AllowEdit = false;
            // 
            // colCancelled
            // 
            resources.ApplyResources(this.colCancelled, "colCancelled");
            this.colCancelled.ColumnEdit = this.repositoryItemTextEdit_Cancelled;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            this.colCancelled.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemTextEdit_Cancelled
            // 
            resources.ApplyResources(this.repositoryItemTextEdit_Cancelled, "repositoryItemTextEdit_Cancelled");
            this.repositoryItemTextEdit_Cancelled.Name = "repositoryItemTextEdit_Cancelled";
            this.repositoryItemTextEdit_Cancelled.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit_Cancelled_FormatEditValue);
            // 
            // colLastModified
            // 
            resources.ApplyResources(this.colLastModified, "colLastModified");
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            this.colLastModified.OptionsColumn.AllowEdit = false;
            this.colLastModified.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colLastModifiedUserID
            // 
            resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
            this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID.Name = "colLastModifiedUserID";
            this.colLastModifiedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedTimeStamp
            // 
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            this.colCreatedTimeStamp.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            this.colCreatedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colPaymentAmt
            // 
            resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
            this.colPaymentAmt.FieldName = "PaymentAmt";
            this.colPaymentAmt.Name = "colPaymentAmt";
            this.colPaymentAmt.OptionsColumn.AllowEdit = false;
            // 
            // colLocalPaymentAmt
            // 
            resources.ApplyResources(this.colLocalPaymentAmt, "colLocalPaymentAmt");
            this.colLocalPaymentAmt.FieldName = "LocalPaymentAmt";
            this.colLocalPaymentAmt.Name = "colLocalPaymentAmt";
            this.colLocalPaymentAmt.OptionsColumn.AllowEdit = false;
            // 
            // colJournalType
            // 
            resources.ApplyResources(this.colJournalType, "colJournalType");
            this.colJournalType.FieldName = "JournalType";
            this.colJournalType.Name = "colJournalType";
            this.colJournalType.OptionsColumn.AllowEdit = false;
            // 
            // colDueDate
            // 
            resources.ApplyResources(this.colDueDate, "colDueDate");
            this.colDueDate.FieldName = "DueDate";
            this.colDueDate.Name = "colDueDate";
            this.colDueDate.OptionsColumn.AllowEdit = false;
            // 
            // colTaxDate
            // 
            resources.ApplyResources(this.colTaxDate, "colTaxDate");
            this.colTaxDate.FieldName = "TaxDate";
            this.colTaxDate.Name = "colTaxDate";
            this.colTaxDate.OptionsColumn.AllowEdit = false;
            // 
            // ucSearchResult1
            // 
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.KeepSearchResult = true;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.memoEdit_Criteria);
            this.tabPage2.Name = "tabPage2";
            resources.ApplyResources(this.tabPage2, "tabPage2");
            // 
            // memoEdit_Criteria
            // 
            resources.ApplyResources(this.memoEdit_Criteria, "memoEdit_Criteria");
            this.memoEdit_Criteria.Name = "memoEdit_Criteria";
            this.memoEdit_Criteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.Font")));
            this.memoEdit_Criteria.Properties.Appearance.Options.UseFont = true;
            this.memoEdit_Criteria.Properties.ReadOnly = true;
            this.memoEdit_Criteria.UseOptimizedRendering = true;
            // 
            // panelTop
            // 
            this.panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTop.Controls.Add(this.gbDetailedGL);
            this.panelTop.Controls.Add(this.gbReportOption);
            this.panelTop.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // gbDetailedGL
            // 
            this.gbDetailedGL.Controls.Add(this.chkEditShowControlAccount);
            this.gbDetailedGL.Controls.Add(this.chkEditShowTransDesc);
            this.gbDetailedGL.Controls.Add(this.chkEditShowProject);
            this.gbDetailedGL.Controls.Add(this.chkEditShowDepartment);
            resources.ApplyResources(this.gbDetailedGL, "gbDetailedGL");
            this.gbDetailedGL.Name = "gbDetailedGL";
            // 
            // chkEditShowControlAccount
            // 
            resources.ApplyResources(this.chkEditShowControlAccount, "chkEditShowControlAccount");
            this.chkEditShowControlAccount.Name = "chkEditShowControlAccount";
            this.chkEditShowControlAccount.Properties.Caption = resources.GetString("chkEditShowControlAccount.Properties.Caption");
            this.chkEditShowControlAccount.CheckedChanged += new System.EventHandler(this.chkEditShowControlAccount_CheckedChanged);
            // 
            // chkEditShowTransDesc
            // 
            resources.ApplyResources(this.chkEditShowTransDesc, "chkEditShowTransDesc");
            this.chkEditShowTransDesc.Name = "chkEditShowTransDesc";
            this.chkEditShowTransDesc.Properties.Caption = resources.GetString("chkEditShowTransDesc.Properties.Caption");
            this.chkEditShowTransDesc.CheckedChanged += new System.EventHandler(this.chkEditShowTransDesc_CheckedChanged);
            // 
            // chkEditShowProject
            // 
            resources.ApplyResources(this.chkEditShowProject, "chkEditShowProject");
            this.chkEditShowProject.Name = "chkEditShowProject";
            this.chkEditShowProject.Properties.Caption = resources.GetString("chkEditShowProject.Properties.Caption");
            this.chkEditShowProject.CheckedChanged += new System.EventHandler(this.chkEditShowProject_CheckedChanged);
            // 
            // chkEditShowDepartment
            // 
            resources.ApplyResources(this.chkEditShowDepartment, "chkEditShowDepartment");
            this.chkEditShowDepartment.Name = "chkEditShowDepartment";
            this.chkEditShowDepartment.Properties.Caption = resources.GetString("chkEditShowDepartment.Properties.Caption");
            this.chkEditShowDepartment.CheckedChanged += new System.EventHandler(this.chkEditShowDepartment_CheckedChanged);
            // 
            // gbReportOption
            // 
            this.gbReportOption.Controls.Add(this.chkEditShowCriteria);
            this.gbReportOption.Controls.Add(this.label19);
            this.gbReportOption.Controls.Add(this.label18);
            this.gbReportOption.Controls.Add(this.cbEditSortBy);
            this.gbReportOption.Controls.Add(this.cbEditGroupBy);
            resources.ApplyResources(this.gbReportOption, "gbReportOption");
            this.gbReportOption.Name = "gbReportOption";
            // 
            // chkEditShowCriteria
            // 
            resources.ApplyResources(this.chkEditShowCriteria, "chkEditShowCriteria");
            this.chkEditShowCriteria.Name = "chkEditShowCriteria";
            this.chkEditShowCriteria.Properties.Caption = resources.GetString("chkEditShowCriteria.Properties.Caption");
            this.chkEditShowCriteria.CheckedChanged += new System.EventHandler(this.chkEditShowCriteria_CheckedChanged);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // cbEditSortBy
            // 
            resources.ApplyResources(this.cbEditSortBy, "cbEditSortBy");
            this.cbEditSortBy.Name = "cbEditSortBy";
            this.cbEditSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditSortBy.Properties.Buttons"))))});
            this.cbEditSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditSortBy.SelectedIndexChanged += new System.EventHandler(this.cbEditSortBy_SelectedIndexChanged);
            // 
            // cbEditGroupBy
            // 
            resources.ApplyResources(this.cbEditGroupBy, "cbEditGroupBy");
            this.cbEditGroupBy.Name = "cbEditGroupBy";
            this.cbEditGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditGroupBy.Properties.Buttons"))))});
            this.cbEditGroupBy.Properties.DropDownRows = 9;
            this.cbEditGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditGroupBy.SelectedIndexChanged += new System.EventHandler(this.cbEditGroupBy_SelectedIndexChanged);
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.panel2);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.dateEditTo);
            this.panel2.Controls.Add(this.dateEditFrom);
            this.panel2.Controls.Add(this.ucapInvoiceSelector1);
            this.panel2.Controls.Add(this.lblDocNo);
            this.panel2.Controls.Add(this.ucPurchaseAgentSelector1);
            this.panel2.Controls.Add(this.ucCreditorTypeSelector1);
            this.panel2.Controls.Add(this.ucCreditorSelector1);
            this.panel2.Controls.Add(this.cbCancelledOption);
            this.panel2.Controls.Add(this.lblDate);
            this.panel2.Controls.Add(this.lblCreditor);
            this.panel2.Controls.Add(this.lblCreditorType);
            this.panel2.Controls.Add(this.lblPurchaseAgent);
            this.panel2.Controls.Add(this.lblCurrency);
            this.panel2.Controls.Add(this.ucCurrencySelector1);
            this.panel2.Controls.Add(this.lblArea);
            this.panel2.Controls.Add(this.ucAreaSelector1);
            this.panel2.Controls.Add(this.lblCancelled);
            this.panel2.Controls.Add(this.simpleButtonAdvanceSearch);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // dateEditTo
            // 
            resources.ApplyResources(this.dateEditTo, "dateEditTo");
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // dateEditFrom
            // 
            resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // ucapInvoiceSelector1
            // 
            resources.ApplyResources(this.ucapInvoiceSelector1, "ucapInvoiceSelector1");
            this.ucapInvoiceSelector1.Name = "ucapInvoiceSelector1";
            // 
            // lblDocNo
            // 
            resources.ApplyResources(this.lblDocNo, "lblDocNo");
            this.lblDocNo.Name = "lblDocNo";
            // 
            // ucPurchaseAgentSelector1
            // 
            resources.ApplyResources(this.ucPurchaseAgentSelector1, "ucPurchaseAgentSelector1");
            this.ucPurchaseAgentSelector1.Name = "ucPurchaseAgentSelector1";
            // 
            // ucCreditorTypeSelector1
            // 
            resources.ApplyResources(this.ucCreditorTypeSelector1, "ucCreditorTypeSelector1");
            this.ucCreditorTypeSelector1.Name = "ucCreditorTypeSelector1";
            // 
            // ucCreditorSelector1
            // 
            resources.ApplyResources(this.ucCreditorSelector1, "ucCreditorSelector1");
            this.ucCreditorSelector1.Name = "ucCreditorSelector1";
            // 
            // cbCancelledOption
            // 
            resources.ApplyResources(this.cbCancelledOption, "cbCancelledOption");
            this.cbCancelledOption.Name = "cbCancelledOption";
            this.cbCancelledOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledOption.Properties.Buttons"))))});
            this.cbCancelledOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbCancelledOption.SelectedIndexChanged += new System.EventHandler(this.cbCancelledOption_SelectedIndexChanged);
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.Name = "lblDate";
            // 
            // lblCreditor
            // 
            resources.ApplyResources(this.lblCreditor, "lblCreditor");
            this.lblCreditor.Name = "lblCreditor";
            // 
            // lblCreditorType
            // 
            resources.ApplyResources(this.lblCreditorType, "lblCreditorType");
            this.lblCreditorType.Name = "lblCreditorType";
            // 
            // lblPurchaseAgent
            // 
            resources.ApplyResources(this.lblPurchaseAgent, "lblPurchaseAgent");
            this.lblPurchaseAgent.Name = "lblPurchaseAgent";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // lblArea
            // 
            resources.ApplyResources(this.lblArea, "lblArea");
            this.lblArea.Name = "lblArea";
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // lblCancelled
            // 
            resources.ApplyResources(this.lblCancelled, "lblCancelled");
            this.lblCancelled.Name = "lblCancelled";
            // 
            // simpleButtonAdvanceSearch
            // 
            resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
            this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
            this.simpleButtonAdvanceSearch.Click += new System.EventHandler(this.simpleButtonAdvanceSearch_Click);
            // 
            // panelCenter
            // 
            this.panelCenter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCenter.Controls.Add(this.printButton1);
            this.panelCenter.Controls.Add(this.previewButton1);
            this.panelCenter.Controls.Add(this.sbtnToggleOptions);
            this.panelCenter.Controls.Add(this.simpleButtonCancel);
            this.panelCenter.Controls.Add(this.sbtnInquiry);
            resources.ApplyResources(this.panelCenter, "panelCenter");
            this.panelCenter.Name = "panelCenter";
            // 
            // printButton1
            // 
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
            // 
            // previewButton1
            // 
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 13;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 14;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 10;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReportOptions, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barDesignReport
            // 
            resources.ApplyResources(this.barDesignReport, "barDesignReport");
            this.barDesignReport.Id = 11;
            this.barDesignReport.Name = "barDesignReport";
            // 
            // barReportOptions
            // 
            resources.ApplyResources(this.barReportOptions, "barReportOptions");
            this.barReportOptions.Id = 12;
            this.barReportOptions.MergeOrder = 1;
            this.barReportOptions.Name = "barReportOptions";
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 1";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem3
            // 
            resources.ApplyResources(this.barSubItem3, "barSubItem3");
            this.barSubItem3.Id = 2;
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 3;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar4});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem4,
            this.barBtnDesignListingStyleReport});
            this.barManager1.MainMenu = this.bar4;
            this.barManager1.MaxItemId = 2;
            // 
            // bar4
            // 
            this.bar4.BarName = "Main menu";
            this.bar4.DockCol = 0;
            this.bar4.DockRow = 0;
            this.bar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4, true)});
            this.bar4.OptionsBar.MultiLine = true;
            this.bar4.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar4, "bar4");
            // 
            // barSubItem4
            // 
            resources.ApplyResources(this.barSubItem4, "barSubItem4");
            this.barSubItem4.Id = 0;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport)});
            this.barSubItem4.MergeOrder = 1;
            this.barSubItem4.Name = "barSubItem4";
            // 
            // barBtnDesignListingStyleReport
            // 
            resources.ApplyResources(this.barBtnDesignListingStyleReport, "barBtnDesignListingStyleReport");
            this.barBtnDesignListingStyleReport.Id = 1;
            this.barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
            this.barBtnDesignListingStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignListingStyleReport_ItemClick);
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
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "A_P_Invoice_Entry.htm#ap011";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // colDocDate2
            // 
            resources.ApplyResources(this.colDocDate2, "colDocDate2");
            this.colDocDate2.FieldName = "DocDate2";
            this.colDocDate2.Name = "colDocDate2";
            this.colDocDate2.OptionsColumn.AllowEdit = false;
            // 
            // FormAPInvoicePrintListing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.simpleButtonCancel;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelCenter);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormAPInvoicePrintListing";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormAPInvoiceList_Closing);
            this.Load += new System.EventHandler(this.FormAPInvoicePrintSearch_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAPInvoicePrintSearch_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailedGL)).EndInit();
            this.gbDetailedGL.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowControlAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowTransDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowDepartment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).EndInit();
            this.gbReportOption.ResumeLayout(false);
            this.gbReportOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCenter)).EndInit();
            this.panelCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Form Event

        #region FormEventArgs

        /// <summary>
        /// Represent the User AP Invoice Print Listing form, The below event argument is
        /// use for the formInitialize and formInquiry 
        /// </summary>
        public class FormEventArgs
        {
            /// <summary>
            /// The criteria panel passed in is panelTop, the form's filter area.
            /// </summary>
            private PanelControl myPanelCriteria;
            /// <summary>
            /// The button panel passed in is panelCenter, which holds the inquiry, preview, print,
            /// toggle and cancel buttons.
            /// </summary>
            private PanelControl myPanelButtons;
            private DevExpress.XtraTab.XtraTabControl myTabControl;
            private GridControl myGridControl;
            private FormAPInvoicePrintListing myForm;
            private APInvoiceReportCommand myCommand;

            /// <summary>
            /// Stores references to the live controls, the form and the command, not copies, so
            /// script code that changes them changes the open form.
            /// </summary>
            public FormEventArgs(PanelControl pnlCriteria, PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl, GridControl gridControl, FormAPInvoicePrintListing form, APInvoiceReportCommand cmd)
            {
                myPanelCriteria = pnlCriteria;
                myPanelButtons = pnlButtons;
                myTabControl = tabControl;
                myGridControl = gridControl;
                myForm = form;
                myCommand = cmd;
            }

            /// <summary>
            /// The same command instance the form uses for its searches and report data.
            /// </summary>
            public APInvoiceReportCommand Command
            {
                get { return myCommand; }
            }

            /// <summary>
            /// AP Invoice Print Listing Criteria Panel
            /// </summary>
            public PanelControl PanelCriteria
            {
                get { return myPanelCriteria; }
            }

            /// <summary>
            /// AP Invoice Print Listing Button Panel
            /// </summary>
            public PanelControl PanelButtons
            {
                get { return myPanelButtons; }
            }

            /// <summary>
            /// AP Invoice Print Listing Tab Control
            /// </summary>
            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myTabControl; }
            }

            /// <summary>
            /// AP Invoice Print Listing Grid Control
            /// </summary>
            public GridControl GridControl
            {
                get { return myGridControl; }
            }

            /// <summary>
            /// AP Invoice Print Listing - Form
            /// </summary>
            public FormAPInvoicePrintListing Form
            {
                get { return myForm; }
            }
        }

        #endregion

        #region FormInitializeEventArgs

        /// <summary>
        /// Represent the User AP Invoice Print Listing form, The below event argument is use for the form event
        /// OnFormInitialize
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            /// <summary>
            /// Built in the form's Load handler after SetModuleFeature, and passed to the script
            /// method OnFormInitialize.
            /// </summary>
            public FormInitializeEventArgs(PanelControl pnlCriteria, PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl, GridControl gridControl, FormAPInvoicePrintListing form, APInvoiceReportCommand cmd)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            { }
        }

        #endregion

        #region FormInquiryEventArgs

        /// <summary>
        /// Represent the User AP Invoice Print Listing form, The below event argument is use for the form event
        /// OnFormInquiry
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            /// <summary>
            /// Built after each basic or advanced search and passed to the script method
            /// OnFormInquiry.
            /// </summary>
            private DataTable myResultTable;

            public FormInquiryEventArgs(PanelControl pnlCriteria, PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl, GridControl gridControl, FormAPInvoicePrintListing form, DataTable resultTable, APInvoiceReportCommand cmd)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
                // This is the form's shared table itself, the one bound to the grid, so changes to
                // it show in the grid and in what gets reported.
                myResultTable = resultTable;
            }

            public DataTable ResultTable
            {
                get { return myResultTable; }
            }
        }

        #endregion

        #endregion
    }

}
