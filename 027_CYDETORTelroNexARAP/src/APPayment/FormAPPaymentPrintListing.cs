/*
 * Runs the accounts-payable payment listing report window. The user sets filters and report
 * options, runs an inquiry that fills one DataTable bound to the grid, ticks rows through its
 * boolean ToBeUpdate column, and previews or prints the ticked documents by their DocKey values.
 * The constructor loads the persisted APPaymentReportingCriteria first, and the selectors, combo
 * boxes and check boxes then read from or write back into that one object, which SaveCriteria
 * persists again on closing and in Dispose. Basic inquiry passes that criteria to
 * APPaymentReportCommand, while the advanced search dialog uses a separate
 * APPaymentAdvanceCriteria that fills the same table. The multi-currency module setting decides
 * which currency columns, selector rows and group-by entries exist, and it is applied again when
 * the module controller reports a change.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.ActivityStream;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.UDF;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.CommonAccounting;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    /// <summary>
    /// Listing report form whose state lives in the fields below. myDataTable is created once in
    /// the constructor, passed to every search and never reassigned, so the grid, the script
    /// arguments and MasterDataTable all refer to the same table instance.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormAPPaymentPrintListing : DevExpress.XtraEditors.XtraForm
    {
        //Data Element
        private DBSetting myDBSetting;
        /// <summary>
        /// Result table, created empty and unnamed in the constructor. AddNewColumn gives it the
        /// ToBeUpdate check column whenever a search leaves it without one.
        /// </summary>
        private DataTable myDataTable;

        /// <summary>
        /// Created once per form; it runs both search kinds and builds the report data source for
        /// preview and print.
        /// </summary>
        private APPaymentReportCommand myCommand;
        /// <summary>
        /// Advanced-search criteria, created on first use in AdvanceSearch and then kept, so the
        /// dialog reopens with the values from the previous search.
        /// </summary>
        private APPaymentAdvanceCriteria myCriteria;

        /// <summary>
        /// Re-entrancy flag that is true while a search is rebinding the grid; BasicSearch returns
        /// at once while it is set.
        /// </summary>
        bool myInSearch;
        /// <summary>
        /// Persisted criteria shared by every filter selector and option handler. LoadCriteria
        /// assigns it and nothing sets it back to null, which the check-box handlers without a null
        /// test assume.
        /// </summary>
        APPaymentReportingCriteria myReportingCriteria;
        /// <summary>
        /// Set by ReloadAllColumns and never cleared, so after the grid layout is customized every
        /// later inquiry requests all columns.
        /// </summary>
        private bool myLoadAllColumns;
        /// <summary>
        /// Static, so one value is shared by every instance of the form; the ColumnName property
        /// returns it.
        /// </summary>
        public static string myColumnName;

        /// <summary>
        /// Kept so that Dispose can unregister the same delegate that the Load handler registered
        /// with the module controller.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// Records whether the left button started the click, so the double-click drill-down can
        /// ignore other buttons.
        /// </summary>
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Script object for this report; it receives the OnFormInitialize and OnFormInquiry calls
        /// with the event argument objects below.
        /// </summary>
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        private UserAuthentication myUserAuthentication;

        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private CYDETOR.TelroNex.FilterUI.UCAPPaymentSelector ucapPaymentSelector1;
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
        private DevExpress.XtraEditors.ComboBoxEdit cbCancelledOption;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditGroupBy;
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
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        private DevExpress.XtraGrid.Columns.GridColumn colCheck;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalPaymentAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalUnappliedAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRefundAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colToCreditorRate;
        private DevExpress.XtraGrid.Columns.GridColumn colToHomeRate;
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
        private DevExpress.XtraGrid.Columns.GridColumn colProjDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptDesc;

        #region Event Args
        /// <summary>
        /// Argument object passed to the script hooks. It hands out the criteria panel, the button
        /// panel, the tab control, the grid, the form and its command, so scripts can add controls
        /// or read results. Every member is read-only after construction.
        /// </summary>
        public class FormEventArgs
        {
            private DevExpress.XtraEditors.PanelControl myPanelCriteria;
            private DevExpress.XtraEditors.PanelControl myPanelButtons;
            private DevExpress.XtraTab.XtraTabControl myTabControl;
            private DevExpress.XtraGrid.GridControl myGridControl;
            private FormAPPaymentPrintListing myForm;
            private APPaymentReportCommand myCommand;

            public FormEventArgs(DevExpress.XtraEditors.PanelControl pnlCriteria, DevExpress.XtraEditors.PanelControl pnlButtons,
                DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControl,
                FormAPPaymentPrintListing form, APPaymentReportCommand cmd)
            {
                this.myPanelCriteria = pnlCriteria;
                this.myPanelButtons = pnlButtons;
                this.myTabControl = tabControl;
                this.myGridControl = gridControl;
                this.myForm = form;
                this.myCommand = cmd;
            }

            public APPaymentReportCommand Command
            {
                get { return myCommand; }
            }

            public DevExpress.XtraEditors.PanelControl PanelCriteria
            {
                get { return myPanelCriteria; }
            }

            public DevExpress.XtraEditors.PanelControl PanelButtons
            {
                get { return myPanelButtons; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myTabControl; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myGridControl; }
            }

            public FormAPPaymentPrintListing Form
            {
                get { return myForm; }
            }
        }

        /// <summary>
        /// Inquiry variant that also exposes the result table. The form passes its own myDataTable,
        /// which is the same instance that is bound to the grid.
        /// </summary>
        public class FormInquiryEventArgs : FormAPPaymentPrintListing.FormEventArgs
        {
            private DataTable myResultTable;


            public FormInquiryEventArgs(DevExpress.XtraEditors.PanelControl pnlCriteria, DevExpress.XtraEditors.PanelControl pnlButtons,
                DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControl,
                FormAPPaymentPrintListing form, DataTable resultTable, APPaymentReportCommand cmd)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
                myResultTable = resultTable;
            }

            public DataTable ResultTable
            {
                get { return myResultTable; }
            }
        }

        /// <summary>
        /// Initialization variant with no extra data; the Load handler builds it once.
        /// </summary>
        public class FormInitializeEventArgs : FormAPPaymentPrintListing.FormEventArgs
        {
            public FormInitializeEventArgs(DevExpress.XtraEditors.PanelControl pnlCriteria, DevExpress.XtraEditors.PanelControl pnlButtons,
                DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControl,
                FormAPPaymentPrintListing form, APPaymentReportCommand cmd)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
            }
        }


        #endregion

        #region Form Event
        /// <summary>
        /// Returns the bound result table itself, including the ToBeUpdate flags the user has set.
        /// </summary>
        public DataTable MasterDataTable
        {
            get
            {
                return myDataTable;
            }
        }

        /// <summary>
        /// Reading this property can show a message box and set DialogResult to None when no row is
        /// ticked; in that case the value is null.
        /// </summary>
        public string SelectedDocNosInString
        {
            get
            {
                return GenerateDocNosToString();
            }
        }

        /// <summary>
        /// DocKeys collected by CommonFunction.GetDocKeyList from the ToBeUpdate column and joined
        /// by ArrayToString, e.g. keys 10, 12 and 15 give "10, 12, 15". An empty key list gives an
        /// empty string, which preview and print test for.
        /// </summary>
        public string SelectedDocKeysInString
        {
            get
            {
                return ArrayToString(new ArrayList(CommonFunction.GetDocKeyList("ToBeUpdate", myDataTable)));
            }
        }

        public string ColumnName
        {
            get { return myColumnName; }
        }

        public APPaymentReportingCriteria APPaymentReportingCriteria
        {
            get { return myReportingCriteria; }
        }
        #endregion

        #region Constructor



        /// <summary>
        /// The order of these steps matters. LoadCriteria must run before InitUserControls, because
        /// each selector is initialized with a filter object taken from myReportingCriteria. The
        /// grid is force-initialized before ucSearchResult1, the UDF setup and CustomizeGridLayout
        /// work on gridView1.
        /// </summary>
        public FormAPPaymentPrintListing(DBSetting dbSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "APPaymentPrintListingReport");
            myDBSetting = dbSetting;

            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            myCommand = APPaymentReportCommand.Create(dbSetting);
            // Both buttons use the AP Payment Listing report type, the same name that the preview,
            // print and design calls pass to ReportTool.
            previewButton1.ReportType = "AP Payment Listing";
            previewButton1.SetDBSetting(myDBSetting);
            printButton1.ReportType = "AP Payment Listing";
            printButton1.SetDBSetting(myDBSetting);

            // The table gets its columns only when a search fills it.
            myDataTable = new DataTable("");


            LoadCriteria();

            // Makes the grid create its view state now, so the helpers below can work on gridView1
            // before the form is shown.
            gridControl1.ForceInitialize();
            ucSearchResult1.Initialize(gridView1, "ToBeUpdate");

            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            udfUtil.SetupListingReportGrid(this.gridView1, "APPayment");

            // The layout helper calls back into ReloadAllColumns, which repeats the search with
            // every column.
            new CustomizeGridLayout(myDBSetting, this.Name, gridView1, new EventHandler(ReloadAllColumns));

            InitUserControls();
            InitializeSettings();
            InitFormControls();
            // Sets the design-report menu item's visibility now; the access-right listener below
            // repeats this whenever the rights change.
            RefreshDesignReport();

            myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
            myMouseDownHelper.Init(gridView1);

            myUserAuthentication.AccessRight.AddListener(delegate { RefreshDesignReport(); }, this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "A_P_Payment.htm#ap014");

            // Records the opening of the window in the activity log together with the login user
            // id.
            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(APPaymentString.OpenedPrintAPPaymentListingWindow, myUserAuthentication.LoginUserID), "");
        }

        #endregion
        #region InitForm
        /// <summary>
        /// Registers display formats by field name (rates, currency amounts, the document date) and
        /// applies them through FormControlUtil. It then adds group-row summaries: a count on DocNo
        /// and sums of the amount fields, formatted with the currency format string that
        /// DecimalSetting returns for argument 0.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formUtil = new FormControlUtil(this.myDBSetting);
            formUtil.AddField("ToCreditorRate", "CurrencyRate");
            formUtil.AddField("ToHomeRate", "CurrencyRate");

            formUtil.AddField("PaymentAmt", "Currency");
            formUtil.AddField("LocalPaymentAmt", "Currency");
            formUtil.AddField("RefundAmt", "Currency");
            formUtil.AddField("KnockOffAmt", "Currency");
            formUtil.AddField("LocalUnappliedAmount", "Currency");
            formUtil.AddField("DocDate", "Date");

            formUtil.InitControls(this);

            // One format string serves all five group sums below.
            string FormatS = DecimalSetting.GetOrCreate(myDBSetting).GetCurrencyFormatString(0);

            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.Items1, "{0}"));
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "PaymentAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalPaymentAmt, FormatS));
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalPaymentAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalLocalPaymentAmt, FormatS));
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "RefundAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalRefundAmt, FormatS));
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "KnockOffAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalKnockOffAmt, FormatS));
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalUnappliedAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalLocalUnappliedAmt, FormatS));
        }

        /// <summary>
        /// Writes the whole criteria object to the per-user setting file that LoadCriteria reads.
        /// It is called on Closing and again from Dispose.
        /// </summary>
        private void SaveCriteria()
        {
            PersistenceUtil.SaveUserSetting(myReportingCriteria, "APPaymentDocumentListingReport.setting");
        }

        /// <summary>
        /// Fills the three combo boxes with localized enum strings before any index is set, then
        /// restores the saved criteria or a new default. Each SelectedIndex is the enum value cast
        /// to int, so each combo's item order must match its enum order at this point. Setting the
        /// indexes fires the SelectedIndexChanged handlers, which find myReportingCriteria already
        /// assigned and write the same values back.
        /// </summary>
        private void LoadCriteria()
        {
            this.cbEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingGroupByOption)));
            this.cbEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            this.cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));
            
            // Defaults are the first day of the current month through today; the dates from the
            // criteria object overwrite both further down.
            this.dateEditFrom.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            this.dateEditTo.DateTime = DateTime.Now.Date;

            // A null result from the setting store falls back to a new criteria object, so the
            // field is always set when this method returns.
            myReportingCriteria = (APPaymentReportingCriteria)PersistenceUtil.LoadUserSetting("APPaymentDocumentListingReport.setting");
            if (myReportingCriteria == null)
            {
                myReportingCriteria = new APPaymentReportingCriteria();
            }

            this.cbEditGroupBy.SelectedIndex = (int)myReportingCriteria.GroupBy;
            this.cbEditSortBy.SelectedIndex = (int)myReportingCriteria.SortBy;
            this.ucSearchResult1.KeepSearchResult = myReportingCriteria.KeepSearchResult;
            this.cbCancelledOption.SelectedIndex = (int)myReportingCriteria.IsPrintCancelled;

            this.chkEditShowCriteria.Checked = myReportingCriteria.IsShowCriteria;
            this.chkEditShowTransDesc.Checked = myReportingCriteria.IsShowTransactionDescription;
            this.chkEditShowProject.Checked = myReportingCriteria.IsShowProject;
            this.chkEditShowDepartment.Checked = myReportingCriteria.IsShowDepartment;
            this.chkEditShowControlAccount.Checked = myReportingCriteria.ShowControlAccount;

            this.dateEditFrom.DateTime = myReportingCriteria.FromDate;
            this.dateEditTo.DateTime = myReportingCriteria.ToDate;
        }

        /// <summary>
        /// Each selector receives the matching filter object from myReportingCriteria; this needs
        /// LoadCriteria to have run first, or the criteria would still be null.
        /// </summary>
        private void InitUserControls()
        {
            ucCurrencySelector1.Initialize(myDBSetting, myReportingCriteria.CurrencyFilter);
            ucCreditorSelector1.Initialize(myDBSetting, myReportingCriteria.CreditorFilter);
            ucapPaymentSelector1.Initialize(myDBSetting, myReportingCriteria.DocumentFilter);
            ucAreaSelector1.Initialize(myDBSetting, myReportingCriteria.AreaFilter);
            ucCreditorTypeSelector1.Initialize(myDBSetting, myReportingCriteria.CreditorTypeFilter);
            ucPurchaseAgentSelector1.Initialize(myDBSetting, myReportingCriteria.AgentFilter);
        }

        /// <summary>
        /// With multi-currency enabled, the currency code, to-home rate and local payment amount
        /// columns are shown at positions 7, 8 and 9. The to-creditor rate and local unapplied
        /// amount columns start hidden but can be added from the column chooser. With it disabled,
        /// all five are hidden and removed from the chooser. Runs from the constructor and again
        /// from SetModuleFeature.
        /// </summary>
        private void InitializeSettings()
        {
            LicenseControl.ModuleControl moduleCtrl = LicenseControl.ModuleControl.GetOrCreate(myDBSetting);
            if (moduleCtrl.ModuleController.MultiCurrency.Enable)
            {
                colCurrencyCode.VisibleIndex = 7;
                colToHomeRate.VisibleIndex = 8;
                colToCreditorRate.VisibleIndex = -1;
                colLocalPaymentAmount.VisibleIndex = 9;
                colLocalUnappliedAmount.VisibleIndex = -1;

                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
                colToHomeRate.OptionsColumn.ShowInCustomizationForm = true;
                colToCreditorRate.OptionsColumn.ShowInCustomizationForm = true;
                colLocalPaymentAmount.OptionsColumn.ShowInCustomizationForm = true;
                colLocalUnappliedAmount.OptionsColumn.ShowInCustomizationForm = true;
            }
            else
            {
                colCurrencyCode.VisibleIndex = -1;
                colToHomeRate.VisibleIndex = -1;
                colToCreditorRate.VisibleIndex = -1;
                colLocalPaymentAmount.VisibleIndex = -1;
                colLocalUnappliedAmount.VisibleIndex = -1;

                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
                colToHomeRate.OptionsColumn.ShowInCustomizationForm = false;
                colToCreditorRate.OptionsColumn.ShowInCustomizationForm = false;
                colLocalPaymentAmount.OptionsColumn.ShowInCustomizationForm = false;
                colLocalUnappliedAmount.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        /// <summary>
        /// Adds the boolean ToBeUpdate column that colCheck binds to and that
        /// GenerateDocNosToString and SelectedDocKeysInString read. It defaults to false, so new
        /// rows start unticked until CheckAll or the user ticks them.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn column = new DataColumn();
            //Add Check BOX Column	
            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myDataTable.Columns.Add(column);
        }

        /// <summary>
        /// Runs the basic search with myReportingCriteria into myDataTable and rebinds the grid.
        /// isSearchAll and the view's columns go to BuildSQLColumns to choose the SQL columns that
        /// are requested. An exception from the command leaves the grid unbound, still clears
        /// myInSearch in the finally block, skips the OnFormInquiry hook and propagates to the
        /// caller.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            if (myInSearch)
                return;

            // prevent re-entrant
            myInSearch = true;

            // release DataTable, to release Memory
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
            gridControl1.DataSource = null;
            try
            {
                gridControl1.MainView.UpdateCurrentRow();

                // Copies the keep-result choice into the criteria, so the command and the saved
                // setting see the selector's current state.
                myReportingCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
                string selectedColumns = CommonFunction.BuildSQLColumns(isSearchAll, this.gridView1.Columns.View);

                myCommand.DocumentListingBasicSearch(myReportingCriteria, selectedColumns, myDataTable, "ToBeUpdate");

                // If the fill produced no ToBeUpdate column, it is added here before the grid is
                // rebound, so colCheck has a field to bind to.
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    AddNewColumn();

                gridControl1.DataSource = myDataTable;
            }
            finally
            {
                // cancel prevention
                myInSearch = false;
            }

            // Runs after the finally block, so scripts see the rebound grid with myInSearch
            // already false.
            FormInquiryEventArgs args = new FormInquiryEventArgs(panelTop, panelCenter, tabControl1, gridControl1, this, myDataTable, myCommand);
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Opens the advanced search dialog on the reused myCriteria and fills myDataTable from it
        /// only when the dialog returns OK. Unlike BasicSearch, it does not test myInSearch first.
        /// It catches AppException and shows the message instead of letting it propagate, and the
        /// OnFormInquiry hook still runs after such a failure. The criteria memo shows the advanced
        /// criteria's readable text.
        /// </summary>
        private void AdvanceSearch()
        {
            if (myCriteria == null)
                myCriteria = new APPaymentAdvanceCriteria(myDBSetting);
            // The selector's keep-result state goes into the criteria before the dialog and comes
            // back out after OK.
            myCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;

            using (FormAdvancedSearch frm = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Unlike BasicSearch, this method makes sure the check column exists before
                    // the search runs rather than after.
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                        AddNewColumn();

                    memoEdit_Criteria.Lines = myCriteria.BuildReadableTextArray();
                    this.ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;

                    // Shows the wait cursor during the search; the finally block restores the
                    // previous cursor.
                    Cursor currentCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    myInSearch = true;

                    //Why: if gridControl1.DataSource is not null, search result table may be disposed
                    gridControl1.DataSource = null;
                    try
                    {
                        string selectedColumns = CommonFunction.BuildSQLColumns(false, this.gridView1.Columns.View);

                        myCommand.AdvanceSearch(myCriteria, selectedColumns, myDataTable, "ToBeUpdate");

                        gridControl1.DataSource = myDataTable;
                        // Ticks every returned row, so preview or print covers the full result
                        // without manual selection.
                        ucSearchResult1.CheckAll();
                    }
                    catch (AppException ex)
                    {
                        // Only AppException is caught here; any other exception propagates after
                        // the finally block has restored the cursor and the flag.
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                    finally
                    {
                        myInSearch = false;
                        Cursor.Current = currentCursor;
                    }

                    FormInquiryEventArgs args = new FormInquiryEventArgs(panelTop, panelCenter, tabControl1, gridControl1, this, myDataTable, myCommand);
                    myScriptObject.RunMethod("OnFormInquiry", new Type[] { args.GetType() }, new object[] { args });
                }
            }
        }

        /// <summary>
        /// Commits pending grid edits, then joins the DocNo of every ticked row as quoted literals,
        /// doubling any embedded single quote. For example, DocNo values A-1 and O'B give "'A-1',
        /// 'O''B'". With no ticked row it shows a message, sets DialogResult to None and returns
        /// null rather than an empty string.
        /// </summary>
        private string GenerateDocNosToString()
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
            DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = True");

            if (selectedRows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_APPaymentNotSelected));
                this.DialogResult = DialogResult.None;
                return null;
            }

            string docNosList = "";
            foreach (DataRow row in selectedRows)
            {
                if (docNosList.Length > 0) docNosList += ", ";
                docNosList += "'" + row["DocNo"].ToString().Replace("'", "''") + "'";
            }
            return docNosList;
        }

        /// <summary>
        /// Callback from CustomizeGridLayout. It sets the all-columns flag for good and queries
        /// again at once, so newly chosen columns receive data.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            BasicSearch(true);
        }
        #endregion

        #region Button & Controls
        /// <summary>
        /// Maps the selected item back to the enum by comparing localized text rather than by
        /// index, because SetModuleFeature may remove the Currency entry and shift the later
        /// indexes. An item that matches none of the strings leaves GroupBy unchanged.
        /// </summary>
        private void cbEditGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.None))
                {
                    myReportingCriteria.GroupBy = ListingGroupByOption.None;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.CreditorCode))
                {
                    myReportingCriteria.GroupBy = ListingGroupByOption.CreditorCode;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.CreditorType))
                {
                    myReportingCriteria.GroupBy = ListingGroupByOption.CreditorType;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Agent))
                {
                    myReportingCriteria.GroupBy = ListingGroupByOption.Agent;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Currency))
                {
                    myReportingCriteria.GroupBy = ListingGroupByOption.Currency;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Area))
                {
                    myReportingCriteria.GroupBy = ListingGroupByOption.Area;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Date))
                {
                    myReportingCriteria.GroupBy = ListingGroupByOption.Date;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Month))
                {
                    myReportingCriteria.GroupBy = ListingGroupByOption.Month;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Year))
                {
                    myReportingCriteria.GroupBy = ListingGroupByOption.Year;
                }
            }
        }

        /// <summary>
        /// Sort-by maps the index straight to the enum, since its item list is filled only once, in
        /// LoadCriteria.
        /// </summary>
        private void cbEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria == null)
            {
                return;
            }

            if (myReportingCriteria.SortBy != (ListingSortByOption)this.cbEditSortBy.SelectedIndex)
            {
                myReportingCriteria.SortBy = (ListingSortByOption)this.cbEditSortBy.SelectedIndex;
            }

            // SortByOption is skipped while the combo shows no text.
            if (this.cbEditSortBy.Text != "")
            {
                SortByOption();
            }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shows or hides the options panel and swaps the button caption between the hide and show
        /// texts; F6 reaches this through the key handler.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            panelTop.Visible = !panelTop.Visible;
            if (panelTop.Visible)
                sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
            else
                sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
        }

        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            AdvanceSearch();
        }


        /// <summary>
        /// The dates are copied into the criteria before validation, so a rejected range is still
        /// stored and later saved. After the search it reapplies the sort, ticks every row, shows
        /// the criteria text, enables the options toggle only when a data source is bound, and logs
        /// the inquiry with that text.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            myReportingCriteria.FromDate = this.dateEditFrom.DateTime;
            myReportingCriteria.ToDate = this.dateEditTo.DateTime;

            // A cleared editor may hold DBNull; it is turned into null so the test below treats
            // both cases alike.
            if (dateEditFrom.EditValue == DBNull.Value)
                dateEditFrom.EditValue = null;
            if (dateEditTo.EditValue == DBNull.Value)
                dateEditTo.EditValue = null;

            // The range is checked only when a To date exists; a From date later than the To date
            // shows an error, focuses From and returns without searching.
            if ((dateEditTo.EditValue != null) && (dateEditFrom.DateTime > dateEditTo.DateTime))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DataRangeIncorrectly_FromDateIsLargerThanToDate));
                this.dateEditFrom.Focus();
                return;
            }

            // An exception from the search propagates out of this handler and skips every step
            // below.
            BasicSearch(myLoadAllColumns);

            if (this.cbEditSortBy.Text != "")
            {
                SortByOption();
            }
            this.ucSearchResult1.CheckAll();

            memoEdit_Criteria.Lines = myReportingCriteria.ReadableTextArray;
            // The toggle button stays disabled until a search has bound data.
            sbtnToggleOptions.Enabled = (gridControl1.DataSource != null);

            gridControl1.Focus();

            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(APPaymentString.InquiredPrintAPPaymentListing, myUserAuthentication.LoginUserID), this.memoEdit_Criteria.Text);
        }

        /// <summary>
        /// Maps the index straight to the enum; LoadCriteria set this index from the same enum.
        /// </summary>
        private void cbCancelledOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                myReportingCriteria.IsPrintCancelled = (CancelledDocumentOption)this.cbCancelledOption.SelectedIndex;
            }
        }

        /// <summary>
        /// Saves the criteria when the form closes; Dispose saves them again.
        /// </summary>
        private void FormAPPaymentList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.SaveCriteria();
        }

        /// <summary>
        /// Function-key shortcuts: F9 inquiry, F8 preview, F7 print, F6 options toggle. KeyPreview
        /// is on, so the form receives keys before the focused control. Each shortcut clicks its
        /// button only while that button is enabled, so a disabled action cannot be reached from
        /// the keyboard.
        /// </summary>
        private void FormAPPaymentPrintSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sbtnInquiry.Enabled)
                    sbtnInquiry.PerformClick();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (previewButton1.Enabled)
                    previewButton1.PerformClick();
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (printButton1.Enabled)
                    printButton1.PerformClick();
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled)
                    sbtnToggleOptions.PerformClick();
            }
        }

        private void chkEditShowCriteria_CheckedChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                myReportingCriteria.IsShowCriteria = chkEditShowCriteria.Checked;
            }
        }

        /// <summary>
        /// Joins the items with ", " and adds no separator after the last one, e.g. [3, 7] gives
        /// "3, 7" and an empty list gives an empty string. Items are appended as they are, without
        /// quoting.
        /// </summary>
        public static string ArrayToString(ArrayList list)
        {
            StringBuilder docs = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                docs.Append(list[i]);
                if (i != list.Count - 1)
                {
                    docs.Append(", ");
                }
            }
            return docs.ToString();
        }

        /// <summary>
        /// Writes straight into myReportingCriteria, which LoadCriteria has assigned before any of
        /// these check boxes can change.
        /// </summary>
        private void chkEditShowTransDesc_CheckedChanged(object sender, EventArgs e)
        {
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
        /// Applies the module-feature layout before the form is first shown, subscribes for later
        /// module changes, then runs the OnFormInitialize script hook with the panels, grid and
        /// command.
        /// </summary>
        private void FormAPPaymentPrintSearch_Load(object sender, EventArgs e)
        {
            SetModuleFeature();

            myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

            FormInitializeEventArgs args = new FormInitializeEventArgs(panelTop, panelCenter, tabControl1, gridControl1, this, myCommand);

            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Formats the Cancelled column for display only: a stored "T" shows as Cancelled, any
        /// other value shows blank, and a null value is left untouched.
        /// </summary>
        private void repositoryItemTextEdit_Cancelled_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null) return;
            if (e.Value.ToString() == "T")
            {
                e.Value = "Cancelled";
            }
            else
            {
                e.Value = "";
            }
        }
        #endregion

        #region ModuleFeature

        /// <summary>
        /// Applies the column visibility again and lays out the filter panel for the current
        /// multi-currency setting. Positions are design values in a 96-unit space scaled by
        /// AutoScaleDimensions, e.g. a y of 114 with a height dimension of 144 becomes 171. Without
        /// multi-currency the currency row is hidden, so Area, Cancelled and the advanced button
        /// move up 22 units and the filter box shrinks from 204 to 184. Repeated calls with the
        /// same setting give the same layout.
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController mc = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            InitializeSettings();

            if (!mc.MultiCurrency.Enable)
            {
                lblCurrency.Visible = false;
                this.ucCurrencySelector1.Visible = false;

                // 
                // lblArea
                // 
                int lblAreaLocationx = CYDETOR.Data.Convert.ToInt32(Math.Round(4F / 96F * base.AutoScaleDimensions.Width));
                int lblAreaLocationy = CYDETOR.Data.Convert.ToInt32(Math.Round(114F / 96F * base.AutoScaleDimensions.Height));
                this.lblArea.Location = new System.Drawing.Point(lblAreaLocationx, lblAreaLocationy);
                // 
                // ucAreaSelector1
                // 
                int ucARAP_AreaSelector1Locationx = CYDETOR.Data.Convert.ToInt32(Math.Round(128F / 96F * base.AutoScaleDimensions.Width));
                int ucARAP_AreaSelector1Locationy = CYDETOR.Data.Convert.ToInt32(Math.Round(112F / 96F * base.AutoScaleDimensions.Height));
                this.ucAreaSelector1.Location = new System.Drawing.Point(ucARAP_AreaSelector1Locationx, ucARAP_AreaSelector1Locationy);
                // 
                // lblCancelled
                // 
                int lblCancelledLocationx = CYDETOR.Data.Convert.ToInt32(Math.Round(4F / 96F * base.AutoScaleDimensions.Width));
                int lblCancelledLocationy = CYDETOR.Data.Convert.ToInt32(Math.Round(136F / 96F * base.AutoScaleDimensions.Height));
                this.lblCancelled.Location = new System.Drawing.Point(lblCancelledLocationx, lblCancelledLocationy);
                // 
                // cbCancelledOption
                // 
                int cbCancelledOptionLocationx = CYDETOR.Data.Convert.ToInt32(Math.Round(128F / 96F * base.AutoScaleDimensions.Width));
                int cbCancelledOptionLocationy = CYDETOR.Data.Convert.ToInt32(Math.Round(134F / 96F * base.AutoScaleDimensions.Height));
                this.cbCancelledOption.Location = new System.Drawing.Point(cbCancelledOptionLocationx, cbCancelledOptionLocationy);

                //SimpleButton simpleButtonAdvanceSearch
                int simpleButtonAdvanceSearchLocationx = CYDETOR.Data.Convert.ToInt32(Math.Round(378F / 96F * base.AutoScaleDimensions.Width));
                int simpleButtonAdvanceSearchLocationy = CYDETOR.Data.Convert.ToInt32(Math.Round(134F / 96F * base.AutoScaleDimensions.Height));
                this.simpleButtonAdvanceSearch.Location = new System.Drawing.Point(simpleButtonAdvanceSearchLocationx, simpleButtonAdvanceSearchLocationy);

                int gbDetailedGLWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(270F / 96F * base.AutoScaleDimensions.Width));
                int gbDetailedGLHeight = CYDETOR.Data.Convert.ToInt32(Math.Round(100F / 96F * base.AutoScaleDimensions.Height));
                this.gbDetailedGL.Size = new System.Drawing.Size(gbDetailedGLWidth, gbDetailedGLHeight);

                int gbReportOption = CYDETOR.Data.Convert.ToInt32(Math.Round(270F / 96F * base.AutoScaleDimensions.Width));
                int gbReportOptionHeight = CYDETOR.Data.Convert.ToInt32(Math.Round(96F / 96F * base.AutoScaleDimensions.Height));
                this.gbReportOption.Size = new System.Drawing.Size(gbReportOption, gbReportOptionHeight);

                int gbProductListFilterWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(510F / 96F * base.AutoScaleDimensions.Width));
                int gbProductListFilterHeight = CYDETOR.Data.Convert.ToInt32(Math.Round(184F / 96F * base.AutoScaleDimensions.Height));
                this.gbFilter.Size = new System.Drawing.Size(gbProductListFilterWidth, gbProductListFilterHeight);

                // The entry is removed only when present, so repeated calls do no harm; the
                // group-by handler matches by text, so the shifted indexes are still read
                // correctly.
                if (cbEditGroupBy.Properties.Items.Contains(Localizer.GetString(ListingGroupByOption.Currency)))
                {
                    cbEditGroupBy.Properties.Items.BeginUpdate();
                    cbEditGroupBy.Properties.Items.Remove(Localizer.GetString(ListingGroupByOption.Currency));
                    cbEditGroupBy.Properties.Items.EndUpdate();
                }
            }
            else
            {
                lblCurrency.Visible = true;
                this.ucCurrencySelector1.Visible = true;

                // 
                // lblArea
                // 
                int lblAreaLocationx = CYDETOR.Data.Convert.ToInt32(Math.Round(4F / 96F * base.AutoScaleDimensions.Width));
                int lblAreaLocationy = CYDETOR.Data.Convert.ToInt32(Math.Round(136F / 96F * base.AutoScaleDimensions.Height));
                this.lblArea.Location = new System.Drawing.Point(lblAreaLocationx, lblAreaLocationy);
                // 
                // ucAreaSelector1
                // 
                int ucARAP_AreaSelector1Locationx = CYDETOR.Data.Convert.ToInt32(Math.Round(128F / 96F * base.AutoScaleDimensions.Width));
                int ucARAP_AreaSelector1Locationy = CYDETOR.Data.Convert.ToInt32(Math.Round(134F / 96F * base.AutoScaleDimensions.Height));
                this.ucAreaSelector1.Location = new System.Drawing.Point(ucARAP_AreaSelector1Locationx, ucARAP_AreaSelector1Locationy);
                // 
                // lblCancelled
                // 
                int lblCancelledLocationx = CYDETOR.Data.Convert.ToInt32(Math.Round(4F / 96F * base.AutoScaleDimensions.Width));
                int lblCancelledLocationy = CYDETOR.Data.Convert.ToInt32(Math.Round(158F / 96F * base.AutoScaleDimensions.Height));
                this.lblCancelled.Location = new System.Drawing.Point(lblCancelledLocationx, lblCancelledLocationy);
                // 
                // cbCancelledOption
                // 
                int cbCancelledOptionLocationx = CYDETOR.Data.Convert.ToInt32(Math.Round(128F / 96F * base.AutoScaleDimensions.Width));
                int cbCancelledOptionLocationy = CYDETOR.Data.Convert.ToInt32(Math.Round(156F / 96F * base.AutoScaleDimensions.Height));
                this.cbCancelledOption.Location = new System.Drawing.Point(cbCancelledOptionLocationx, cbCancelledOptionLocationy);

                //SimpleButton simpleButtonAdvanceSearch
                int simpleButtonAdvanceSearchLocationx = CYDETOR.Data.Convert.ToInt32(Math.Round(378F / 96F * base.AutoScaleDimensions.Width));
                int simpleButtonAdvanceSearchLocationy = CYDETOR.Data.Convert.ToInt32(Math.Round(156F / 96F * base.AutoScaleDimensions.Height));
                this.simpleButtonAdvanceSearch.Location = new System.Drawing.Point(simpleButtonAdvanceSearchLocationx, simpleButtonAdvanceSearchLocationy);

                int gbDetailedGLWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(270F / 96F * base.AutoScaleDimensions.Width));
                int gbDetailedGLHeight = CYDETOR.Data.Convert.ToInt32(Math.Round(100F / 96F * base.AutoScaleDimensions.Height));
                this.gbDetailedGL.Size = new System.Drawing.Size(gbDetailedGLWidth, gbDetailedGLHeight);

                int gbReportOption = CYDETOR.Data.Convert.ToInt32(Math.Round(270F / 96F * base.AutoScaleDimensions.Width));
                int gbReportOptionHeight = CYDETOR.Data.Convert.ToInt32(Math.Round(96F / 96F * base.AutoScaleDimensions.Height));
                this.gbReportOption.Size = new System.Drawing.Size(gbReportOption, gbReportOptionHeight);


                int gbProductListFilterWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(510F / 96F * base.AutoScaleDimensions.Width));
                int gbProductListFilterHeight = CYDETOR.Data.Convert.ToInt32(Math.Round(204F / 96F * base.AutoScaleDimensions.Height));
                this.gbFilter.Size = new System.Drawing.Size(gbProductListFilterWidth, gbProductListFilterHeight);

                // The entry is reinserted at index 4 only when absent, so repeated calls do not
                // duplicate it.
                if (!cbEditGroupBy.Properties.Items.Contains(Localizer.GetString(ListingGroupByOption.Currency)))
                {
                    cbEditGroupBy.Properties.Items.BeginUpdate();
                    cbEditGroupBy.Properties.Items.Insert(4, Localizer.GetString(ListingGroupByOption.Currency));
                    cbEditGroupBy.Properties.Items.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Module listener callback. BeginInvoke queues SetModuleFeature on the form's UI thread
        /// instead of changing controls inside the callback.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }
        #endregion

        #region printing
        /// <summary>
        /// Preview flow: a permission check, an automatic inquiry when nothing is bound yet, then
        /// the ticked DocKeys. An empty key string shows a message and stops. The report data comes
        /// from myCommand, while a newly created command supplies ReportOption. ReportInfo carries
        /// the print and export right names and the readable criteria text.
        /// </summary>
        private void previewButton1_Preview(object sender, PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_PMT_LISTING_REPORT_PREVIEW", this))
                return;

            if (gridControl1.DataSource == null)
            {
                // PerformClick runs the full inquiry handler, which also ticks every row, so
                // previewing before any search covers the whole result.
                sbtnInquiry.PerformClick();
            }

            string docKeys = this.SelectedDocKeysInString;

            if (docKeys == "")
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoRecordSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            // This command is used only for its ReportOption.
            APPaymentReportCommand cmd = APPaymentReportCommand.Create(myDBSetting);
            CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(
                Localizer.GetString(APPaymentString.PrintAPPaymentListing),
                "AP_PMT_LISTING_REPORT_PRINT",
                "AP_PMT_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);
            CYDETOR.TelroNex.Report.ReportTool.PreviewReport("AP Payment Listing", myCommand.GetDocumentListingReportDataSource(docKeys, this.APPaymentReportingCriteria), myDBSetting, e.DefaultReport, false, cmd.ReportOption, reportInfo);
        }

        /// <summary>
        /// Same flow as preview, but it checks the print right and sends the report straight to
        /// PrintReport.
        /// </summary>
        private void printButton1_Print(object sender, PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_PMT_LISTING_REPORT_PRINT", this))
                return;

            if (gridControl1.DataSource == null)
            {
                sbtnInquiry.PerformClick();
            }

            string docKeys = this.SelectedDocKeysInString;

            if (docKeys == "")
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoRecordSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            APPaymentReportCommand cmd = APPaymentReportCommand.Create(myDBSetting);
            CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(
                Localizer.GetString(APPaymentString.PrintAPPaymentListing),
                "AP_PMT_LISTING_REPORT_PRINT",
                "AP_PMT_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);
            CYDETOR.TelroNex.Report.ReportTool.PrintReport("AP Payment Listing", myCommand.GetDocumentListingReportDataSource(docKeys, this.APPaymentReportingCriteria), myDBSetting, e.DefaultReport, cmd.ReportOption, reportInfo);
        }

        private void chkEditShowControlAccount_CheckedChanged(object sender, EventArgs e)
        {
            myReportingCriteria.ShowControlAccount = chkEditShowControlAccount.Checked;
        }
        #endregion

        #region ExtraReports.Event
        /// <summary>
        /// Opens the report designer for the AP Payment Listing report type; the menu item is
        /// visible only with the TOOLS_RPT_SHOW right.
        /// </summary>
        private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("AP Payment Listing", myDBSetting);
        }

        /// <summary>
        /// Virtual so a subclass can extend it; it runs in the constructor and again from the
        /// access-right listener.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            bool allowAccess = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignListingStyleReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(allowAccess);
        }
        #endregion

        #region helper
        /// <summary>
        /// The column array is indexed by the sort option, so index 0 sorts DocNo ascending and
        /// index 1 sorts DocDate ascending, clearing the other column's sort. An index with no
        /// matching entry, such as -1, clears the sort on both columns.
        /// </summary>
        private void SortByOption()
        {
            ListingSortByOption sortbyOption = (ListingSortByOption)this.cbEditSortBy.SelectedIndex;

            string[] columnNames = { "DocNo", "DocDate"
                                   };

            for (int i = 0; i < columnNames.Length; i++)
            {
                string columnName = columnNames[i];
                if (i == (int)sortbyOption)
                    gridView1.Columns[columnName].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                else
                    gridView1.Columns[columnName].SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
        }

        /// <summary>
        /// Opens the focused row's document as type "PP" by its DocKey; when no data row is
        /// focused, nothing happens.
        /// </summary>
        private void GoToDocument()
        {
            DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)gridControl1.FocusedView;
            DataRow currentRow = view.GetDataRow(view.FocusedRowHandle);
            if (currentRow != null)
            {
                string docType = "PP";
                long docKey = CYDETOR.Data.Convert.ToInt64(currentRow["DocKey"]);
                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, docType, docKey);
            }
        }

        #endregion

        /// <summary>
        /// Drill-down needs a left-button double-click on a data row and the SYS_BHV_DRILLDOWN
        /// right.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown) return;

            GridHitInfo ghi = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender);
            if (ghi.InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        /// <summary>
        /// The shared helper draws the group panel text.
        /// </summary>
        private void gridView1_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }

        /// <summary>
        /// Saves the criteria and unregisters the module listener on every call, whatever the
        /// disposing flag, before releasing the components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SaveCriteria();
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. It builds the grid with the ToBeUpdate check column first, wires each
        /// editor's events to the handlers above, turns on KeyPreview for the function keys and
        /// makes the cancel button the form's CancelButton. Captions, positions and sizes come from
        /// the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAPPaymentPrintListing));
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_Cancelled = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalPaymentAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefundAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToCreditorRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToHomeRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalUnappliedAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.tabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit_Criteria = new DevExpress.XtraEditors.MemoEdit();
            this.panelTop = new DevExpress.XtraEditors.PanelControl();
            this.gbDetailedGL = new DevExpress.XtraEditors.GroupControl();
            this.chkEditShowControlAccount = new DevExpress.XtraEditors.CheckEdit();
            this.chkEditShowTransDesc = new DevExpress.XtraEditors.CheckEdit();
            this.chkEditShowProject = new DevExpress.XtraEditors.CheckEdit();
            this.chkEditShowDepartment = new DevExpress.XtraEditors.CheckEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.label7 = new System.Windows.Forms.Label();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.ucapPaymentSelector1 = new CYDETOR.TelroNex.FilterUI.UCAPPaymentSelector();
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
            this.gbReportOption = new DevExpress.XtraEditors.GroupControl();
            this.chkEditShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cbEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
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
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).BeginInit();
            this.gbReportOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).BeginInit();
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
            this.colDocDate,
            this.colCreditorCode,
            this.colCompanyName,
            this.colDescription,
            this.colPaymentAmount,
            this.colCurrencyCode,
            this.colCancelled,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colCreatedTimeStamp,
            this.colCreatedUserID,
            this.colLocalPaymentAmount,
            this.colRefundAmount,
            this.colToCreditorRate,
            this.colToHomeRate,
            this.colKnockOffAmt,
            this.colLocalUnappliedAmount,
            this.colProjNo,
            this.colProjDesc,
            this.colDeptNo,
            this.colDeptDesc,
            this.colDocNo2});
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
            // colPaymentAmount
            // 
            resources.ApplyResources(this.colPaymentAmount, "colPaymentAmount");
            this.colPaymentAmount.FieldName = "PaymentAmt";
            this.colPaymentAmount.Name = "colPaymentAmount";
            this.colPaymentAmount.OptionsColumn.AllowEdit = false;
            this.colPaymentAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colPaymentAmount.Summary"))))});
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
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
            // colLocalPaymentAmount
            // 
            resources.ApplyResources(this.colLocalPaymentAmount, "colLocalPaymentAmount");
            this.colLocalPaymentAmount.FieldName = "LocalPaymentAmt";
            this.colLocalPaymentAmount.Name = "colLocalPaymentAmount";
            this.colLocalPaymentAmount.OptionsColumn.AllowEdit = false;
            this.colLocalPaymentAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalPaymentAmount.Summary"))))});
            // 
            // colRefundAmount
            // 
            resources.ApplyResources(this.colRefundAmount, "colRefundAmount");
            this.colRefundAmount.FieldName = "RefundAmt";
            this.colRefundAmount.Name = "colRefundAmount";
            this.colRefundAmount.OptionsColumn.AllowEdit = false;
            // 
            // colToCreditorRate
            // 
            resources.ApplyResources(this.colToCreditorRate, "colToCreditorRate");
            this.colToCreditorRate.FieldName = "ToCreditorRate";
            this.colToCreditorRate.Name = "colToCreditorRate";
            this.colToCreditorRate.OptionsColumn.AllowEdit = false;
            // 
            // colToHomeRate
            // 
            resources.ApplyResources(this.colToHomeRate, "colToHomeRate");
            this.colToHomeRate.FieldName = "ToHomeRate";
            this.colToHomeRate.Name = "colToHomeRate";
            this.colToHomeRate.OptionsColumn.AllowEdit = false;
            // 
            // colKnockOffAmt
            // 
            resources.ApplyResources(this.colKnockOffAmt, "colKnockOffAmt");
            this.colKnockOffAmt.FieldName = "KnockOffAmt";
            this.colKnockOffAmt.Name = "colKnockOffAmt";
            this.colKnockOffAmt.OptionsColumn.AllowEdit = false;
            // 
            // colLocalUnappliedAmount
            // 
            resources.ApplyResources(this.colLocalUnappliedAmount, "colLocalUnappliedAmount");
            this.colLocalUnappliedAmount.FieldName = "LocalUnappliedAmount";
            this.colLocalUnappliedAmount.Name = "colLocalUnappliedAmount";
            this.colLocalUnappliedAmount.OptionsColumn.AllowEdit = false;
            this.colLocalUnappliedAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalUnappliedAmount.Summary"))))});
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            this.colProjNo.OptionsColumn.AllowEdit = false;
            // 
            // colProjDesc
            // 
            resources.ApplyResources(this.colProjDesc, "colProjDesc");
            this.colProjDesc.FieldName = "ProjDesc";
            this.colProjDesc.Name = "colProjDesc";
            this.colProjDesc.OptionsColumn.AllowEdit = false;
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            this.colDeptNo.OptionsColumn.AllowEdit = false;
            // 
            // colDeptDesc
            // 
            resources.ApplyResources(this.colDeptDesc, "colDeptDesc");
            this.colDeptDesc.FieldName = "DeptDesc";
            this.colDeptDesc.Name = "colDeptDesc";
            this.colDeptDesc.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo2
            // 
            resources.ApplyResources(this.colDocNo2, "colDocNo2");
            this.colDocNo2.FieldName = "DocNo2";
            this.colDocNo2.Name = "colDocNo2";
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
            this.panelTop.Controls.Add(this.gbFilter);
            this.panelTop.Controls.Add(this.gbReportOption);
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
            this.panel2.Controls.Add(this.ucapPaymentSelector1);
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
            // ucapPaymentSelector1
            // 
            resources.ApplyResources(this.ucapPaymentSelector1, "ucapPaymentSelector1");
            this.ucapPaymentSelector1.Name = "ucapPaymentSelector1";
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
            // gbReportOption
            // 
            this.gbReportOption.Controls.Add(this.chkEditShowCriteria);
            this.gbReportOption.Controls.Add(this.label18);
            this.gbReportOption.Controls.Add(this.label19);
            this.gbReportOption.Controls.Add(this.cbEditGroupBy);
            this.gbReportOption.Controls.Add(this.cbEditSortBy);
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
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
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
            // cbEditSortBy
            // 
            resources.ApplyResources(this.cbEditSortBy, "cbEditSortBy");
            this.cbEditSortBy.Name = "cbEditSortBy";
            this.cbEditSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditSortBy.Properties.Buttons"))))});
            this.cbEditSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditSortBy.SelectedIndexChanged += new System.EventHandler(this.cbEditSortBy_SelectedIndexChanged);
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
            this.panelHeader1.HelpTopicId = "A_P_Payment.htm#ap014";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormAPPaymentPrintListing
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
            this.Name = "FormAPPaymentPrintListing";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormAPPaymentList_Closing);
            this.Load += new System.EventHandler(this.FormAPPaymentPrintSearch_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAPPaymentPrintSearch_KeyDown);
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
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).EndInit();
            this.gbReportOption.ResumeLayout(false);
            this.gbReportOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCenter)).EndInit();
            this.panelCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
