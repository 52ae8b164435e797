/*
 * Lists payment documents in a grid, lets the user tick rows, and sends the ticked rows' DocKeys
 * to the report tool for preview or print. The constructor loads the saved
 * ARPaymentReportingCriteria and binds the filter selectors and option controls to it; control
 * events write back into that same object, which is saved when the form closes and again when it
 * is disposed. Inquiry runs BasicSearch and the Advanced Search button runs AdvanceSearch; both
 * refill the single myDataTable through ARPaymentReportCommand, make sure it has the boolean
 * ToBeUpdate tick column, rebind the grid and call the script method OnFormInquiry. A
 * module-controller listener and an access-right listener re-apply the multi-currency layout and
 * the design-menu visibility when those settings change.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.ARAP.ARPayment
{
    /// <summary>
    /// The form's working state is one reporting-criteria object, one result table and two flags;
    /// the nested FormEventArgs types hand its panels, tab control, grid and command to the script
    /// object.
    /// </summary>
    [CYDETOR.Application.SingleInstanceThreadForm]
    public class FormARPaymentPrintListing : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Static, so one value is shared by every instance of this form; the ColumnName property
        /// reads it.
        /// </summary>
        public static string myColumnName;
        #region declaration
        /// <summary>
        /// Connection setting handed to every command, selector, utility, activity log and report
        /// call this form makes.
        /// </summary>
        private DBSetting myDBSetting = null;
        /// <summary>
        /// The one result table of the form: each search refills this same instance in place, the
        /// grid binds to it, and the selected-row helpers and report calls read its ToBeUpdate
        /// column.
        /// </summary>
        private DataTable myDataTable = null;
        /// <summary>
        /// Runs both kinds of search and builds the report data source from the chosen DocKeys.
        /// </summary>
        private ARPaymentReportCommand myCommand;
        /// <summary>
        /// Created on first use in AdvanceSearch and then kept, so the advanced dialog reopens with
        /// the conditions used last time.
        /// </summary>
        private ARPaymentAdvanceCriteria myCriteria;
        /// <summary>
        /// True while a basic or advanced search is refilling myDataTable; BasicSearch returns at
        /// once when it is set, so a second request during a search is dropped.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Basic-search and report options, loaded in LoadCriteria; the option handlers write into
        /// it and SaveCriteria stores it back under the same setting name.
        /// </summary>
        private ARPaymentReportingCriteria myReportingCriteria = null;
        /// <summary>
        /// Once ReloadAllColumns sets it, every later Inquiry passes true to BasicSearch; nothing
        /// in this form clears it again.
        /// </summary>
        private bool myLoadAllColumns;
        /// <summary>
        /// Kept so Dispose can remove the same delegate instance that the Load handler added to the
        /// module controller.
        /// </summary>
        private CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate = null;
        /// <summary>
        /// Lets gridView1_DoubleClick ignore double-click events raised while the left mouse button
        /// was not down.
        /// </summary>
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Created for the name ARPaymentPrintListingReport; its OnFormInitialize and OnFormInquiry
        /// methods are called with the event-argument types nested at the end of this class.
        /// </summary>
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject = null;
        /// <summary>
        /// Supplies the login user ID for the activity logs and the access rights checked before
        /// preview, print, drill-down and showing the design menu item.
        /// </summary>
        private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Disposed in Dispose; barManager1 is created with it in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCARPaymentSelector ucarPaymentSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
        /// <summary>
        /// Initialized against gridView1 and the ToBeUpdate column; searches call its CheckAll, and
        /// its KeepSearchResult flag is copied into whichever criteria object the search uses.
        /// </summary>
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
        /// Items come from CancelledDocumentOption in enum order, so its selected index is cast
        /// straight to that enum.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbCancelledOption;
        /// <summary>
        /// Items come from ARListingGroupByOption, but SetModuleFeature may remove or reinsert the
        /// Currency item, which is why its handler matches on text rather than on index.
        /// </summary>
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
        /// <summary>
        /// Displays the Cancelled field through repositoryItemTextEdit_Cancelled, whose
        /// FormatEditValue handler turns the stored value into display text.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        /// <summary>
        /// Bound to the ToBeUpdate column that AddNewColumn adds; its check editor shows a null
        /// value as unchecked.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colCheck;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalPaymentAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalUnappliedAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRefundAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colToDebtorRate;
        private DevExpress.XtraGrid.Columns.GridColumn colToHomeRate;
        private DevExpress.XtraGrid.GridControl gridControl1;
        /// <summary>
        /// Multi-select is on, and its SelectionChanged handler ticks ToBeUpdate on every row of a
        /// selection of two or more rows.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPage1;
        private DevExpress.XtraTab.XtraTabPage tabPage2;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblArea;
        private System.Windows.Forms.Label lblCancelled;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblDebtor;
        private System.Windows.Forms.Label lblDebtorType;
        private System.Windows.Forms.Label lblDocNo;
        private System.Windows.Forms.Label lblSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colProjDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptDesc;
        #endregion

        #region Property
        /// <summary>
        /// 所有记录集
        /// </summary>
        public System.Data.DataTable MasterDataTable
        {
            // Returns the same instance the grid is bound to, so a caller sees the ToBeUpdate
            // ticks and every later refill.
            get { return myDataTable; }
        }

        public string SelectedDocNosInString
        {
            // Each read re-runs GenerateDocNosToString, which can show a message and return null
            // when no row is ticked.
            get { return GenerateDocNosToString(); }
        }

        /// <summary>
        /// 这个属性主要是提供给下一级的界面使用,得到其found set的DocKeyList
        /// </summary>
        public string SelectedDocKeysInString
        {
            get
            {
                // GetDocKeyList gets the tick column name and the result table; its result is
                // copied into an ArrayList so ArrayToString can join it, and no ticked row gives
                // an empty string, which the preview and print handlers test for.
                System.Collections.ArrayList list = new System.Collections.ArrayList(CYDETOR.TelroNex.Common.CommonFunction.GetDocKeyList("ToBeUpdate", myDataTable));
                return ArrayToString(list);
            }
        }

        public string ColumnName
        {
            get { return myColumnName; }
        }

        public ARPaymentReportingCriteria ARPaymentReportingCriteria
        {
            // Same object the option controls write into, so callers see the options as currently
            // set on screen.
            get { return myReportingCriteria; }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Order matters: LoadCriteria must run before InitUserControls, because each selector is
        /// initialized with a filter object taken from myReportingCriteria, and the grid is forced
        /// to initialize before ucSearchResult1, the UDF setup and the layout helper attach to
        /// gridView1.
        /// </summary>
        public FormARPaymentPrintListing(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "ARPaymentPrintListingReport");

            myDBSetting = dbSetting;

            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myCommand = ARPaymentReportCommand.Create(dbSetting);
            // Both buttons get the same report type string that the preview, print and design
            // handlers pass to ReportTool.
            previewButton1.ReportType = "AR Payment Listing";
            previewButton1.SetDBSetting(myDBSetting);
            printButton1.ReportType = "AR Payment Listing";
            printButton1.SetDBSetting(myDBSetting);
            // Starts empty and gets its ToBeUpdate column only when the first search runs.
            myDataTable = new System.Data.DataTable();
            //设定默认查询条件
            LoadCriteria();
            // Makes the grid build gridView1 now, so the helpers below find the view ready.
            gridControl1.ForceInitialize();
            ucSearchResult1.Initialize(gridView1, "ToBeUpdate");
            UDFUtil util = new UDFUtil(myDBSetting);
            util.SetupListingReportGrid(gridView1, "ARPayment");
            // ReloadAllColumns is the layout helper's callback; when it fires, the grid is
            // refilled with every column and later inquiries keep doing so.
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(
                myDBSetting, this.Name,
                this.gridView1,
                new System.EventHandler(ReloadAllColumns));
            InitUserControls();
            // Runs after the UDF grid setup and the layout helper, so the multi-currency column
            // visibility set here is applied after theirs.
            InitializeSettings();
            InitFormControls();
            RefreshDesignReport();
            myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
            myMouseDownHelper.Init(gridView1);
            // Re-runs RefreshDesignReport whenever access rights change, so the design menu item
            // follows the user's current rights.
            myUserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(this.RefreshDesignReport), this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "A_R_Receive_Payment.htm#ar014");
            // Logs opening the window with the login user ID; the Inquiry handler logs again with
            // the criteria text.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "", 0, 0, ARPaymentString.OpenedPrintARPaymentListingWindow.Text(myUserAuthentication.LoginUserID), "");
        }
        #endregion

        #region Private Method
        private void InitFormControls()
        {
            // Each field name is registered with its display type (currency rate, currency or
            // date) before InitControls applies them to the controls of this form.
            CYDETOR.TelroNex.XtraUtils.FormControlUtil ctrlUtils = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting);
            ctrlUtils.AddField("ToDebtorRate", "CurrencyRate");
            ctrlUtils.AddField("ToHomeRate", "CurrencyRate");
            ctrlUtils.AddField("PaymentAmt", "Currency");
            ctrlUtils.AddField("LocalPaymentAmt", "Currency");
            ctrlUtils.AddField("RefundAmt", "Currency");
            ctrlUtils.AddField("KnockOffAmt", "Currency");
            ctrlUtils.AddField("LocalUnappliedAmount", "Currency");
            ctrlUtils.AddField("DocDate", "Date");
            ctrlUtils.InitControls(this);

            //为明细栏添加总数
            CYDETOR.TelroNex.Settings.DecimalSetting setting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(
                myDBSetting);
            // Group rows get a document count plus sums of the amount fields; each sum's text
            // comes from Localizer with the currency format string taken from DecimalSetting.
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count,
                "DocNo", null,
                Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.Count, "{0}"));
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum,
                "PaymentAmt", null, Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.PaymentAmt,
                setting.GetCurrencyFormatString(0)));
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum,
                "LocalPaymentAmt", null, Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.LocalPaymentAmt,
                setting.GetCurrencyFormatString(0)));
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum,
                "RefundAmt", null, Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.RefundAmt,
                setting.GetCurrencyFormatString(0)));
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum,
                "KnockOffAmt", null, Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.KnockOffAmt,
                setting.GetCurrencyFormatString(0)));
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum,
                "LocalUnappliedAmt", null, Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.LocalUnappliedAmt,
                setting.GetCurrencyFormatString(0)));
        }

        private void SaveCriteria()
        {
            // Runs from both the Closing handler and Dispose, so the options are stored even when
            // the form is disposed without closing.
            CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(myReportingCriteria, "ARPaymentDocumentListingReport.setting");
        }
        /// <summary>
        /// 装载已经保存的条件
        /// </summary>
        private void LoadCriteria()
        {
            // The three combos are filled from enum strings here and their SelectedIndex is later
            // set by casting enum values to int, so item order must follow enum order; this runs
            // before SetModuleFeature can remove the Currency group item.
            cbEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ARListingGroupByOption)));
            cbEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(
                CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption)));

            // Defaults are the first day of the current month through today, so on the 15th of a
            // month From is the 1st and To is the 15th; the dates stored in myReportingCriteria
            // replace them at the end of this method.
            dateEditFrom.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dateEditTo.DateTime = DateTime.Now.Date;

            myReportingCriteria = (ARPaymentReportingCriteria)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting(
                "ARPaymentDocumentListingReport.setting");
            // A null result is replaced with a new criteria object, so the lines below never read
            // from null.
            if (myReportingCriteria == null)
            {
                myReportingCriteria = new ARPaymentReportingCriteria();
            }

            // Setting SelectedIndex raises the combo handlers; myReportingCriteria is already
            // assigned, so they write the same values back, and the sort handler also applies the
            // sort to the grid.
            cbEditGroupBy.SelectedIndex = (int)myReportingCriteria.GroupBy;
            cbEditSortBy.SelectedIndex = (int)myReportingCriteria.SortBy;

            ucSearchResult1.KeepSearchResult = myReportingCriteria.KeepSearchResult;

            cbCancelledOption.SelectedIndex = (int)myReportingCriteria.IsPrintCancelled;
            chkEditShowCriteria.Checked = myReportingCriteria.IsShowCriteria;
            chkEditShowTransDesc.Checked = myReportingCriteria.IsShowTransactionDescription;
            chkEditShowProject.Checked = myReportingCriteria.IsShowProject;
            chkEditShowDepartment.Checked = myReportingCriteria.IsShowDepartment;
            chkEditShowControlAccount.Checked = myReportingCriteria.ShowControlAccount;
            dateEditFrom.DateTime = myReportingCriteria.FromDate;
            dateEditTo.DateTime = myReportingCriteria.ToDate;
        }

        #region Init the user control
        private void InitUserControls()
        {
            // Each selector is handed a filter object held by myReportingCriteria, so this must
            // run after LoadCriteria has assigned it.
            ucCurrencySelector1.Initialize(myDBSetting, myReportingCriteria.CurrencyFilter);
            ucarPaymentSelector1.Initialize(myDBSetting, myReportingCriteria.DocumentFilter);
            ucDebtorSelector1.Initialize(myDBSetting, myReportingCriteria.DebtorFilter);
            ucSalesAgentSelector1.Initialize(myDBSetting, myReportingCriteria.AgentFilter);
            ucAreaSelector1.Initialize(myDBSetting, myReportingCriteria.AreaFilter);
            ucDebtorTypeSelector1.Initialize(myDBSetting, myReportingCriteria.DebtorTypeFilter);
        }
        private void InitializeSettings()
        {
            // With multi-currency on, currency code, home rate and local payment amount are placed
            // at visible positions 7 to 9, while debtor rate and local unapplied amount stay
            // hidden but can be added from the customization form; with it off all five are hidden
            // and left out of that form.
            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                this.colCurrencyCode.VisibleIndex = 7;
                this.colToHomeRate.VisibleIndex = 8;
                this.colToDebtorRate.VisibleIndex = -1;
                this.colLocalPaymentAmount.VisibleIndex = 9;
                this.colLocalUnappliedAmount.VisibleIndex = -1;
                this.colCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
                this.colToHomeRate.OptionsColumn.ShowInCustomizationForm = true;
                this.colToDebtorRate.OptionsColumn.ShowInCustomizationForm = true;
                this.colLocalPaymentAmount.OptionsColumn.ShowInCustomizationForm = true;
                this.colLocalUnappliedAmount.OptionsColumn.ShowInCustomizationForm = true;
            }
            else
            {
                this.colCurrencyCode.VisibleIndex = -1;
                this.colToHomeRate.VisibleIndex = -1;
                this.colToDebtorRate.VisibleIndex = -1;
                this.colLocalPaymentAmount.VisibleIndex = -1;
                this.colLocalUnappliedAmount.VisibleIndex = -1;
                this.colCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
                this.colToHomeRate.OptionsColumn.ShowInCustomizationForm = false;
                this.colToDebtorRate.OptionsColumn.ShowInCustomizationForm = false;
                this.colLocalPaymentAmount.OptionsColumn.ShowInCustomizationForm = false;
                this.colLocalUnappliedAmount.OptionsColumn.ShowInCustomizationForm = false;
            }
        }
        #endregion

        /// <summary>
        /// Adds the boolean tick column that colCheck binds to; the default of false means each new
        /// row starts unticked, and null is allowed in it.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn myCol = new DataColumn();
            myCol.DataType = typeof(bool);
            myCol.AllowDBNull = true;
            myCol.Caption = "Check";
            myCol.ColumnName = "ToBeUpdate";
            myCol.DefaultValue = false;
            myDataTable.Columns.Add(myCol);
        }

        /// <summary>
        /// isSearchAll goes to BuildSQLColumns; it is true from ReloadAllColumns, or from Inquiry
        /// once myLoadAllColumns has been set.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            // A call made while a search is running returns without touching the grid or the
            // table.
            if (myInSearch)
            {
                return;
            }

            myInSearch = true;
            // Pushes any pending grid edit, such as a tick just clicked, into the table before the
            // grid is detached.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
            // The grid is detached while myCommand refills myDataTable and rebound only after the
            // refill succeeds.
            gridControl1.DataSource = null;
            try
            {
                this.gridControl1.MainView.UpdateCurrentRow();
                // The current checkbox state on ucSearchResult1 is copied into the criteria on
                // every search.
                myReportingCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
                string columnString = CYDETOR.TelroNex.Common.CommonFunction.BuildSQLColumns(isSearchAll,
                    this.gridView1.Columns.View);
                // Refills myDataTable in place with the column list built above, passing the tick
                // column name along.
                myCommand.DocumentListingBasicSearch(myReportingCriteria, columnString,
                    myDataTable, "ToBeUpdate");
                // The tick column is added only when the table lacks it, so repeated searches
                // never add it twice.
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                {
                    AddNewColumn();
                }

                gridControl1.DataSource = myDataTable;
            }
            finally
            {
                // Clears the flag even when the search throws; the exception then leaves this
                // method and the script hook below is skipped.
                myInSearch = false;
            }

            // The script receives the same myDataTable the grid is now bound to.
            FormInquiryEventArgs args = new FormInquiryEventArgs(panelTop, panelCenter,
                tabControl1, gridControl1, this, myDataTable, myCommand);
            myScriptObject.RunMethod("OnFormInquiry",
                new Type[] { args.GetType() }, new object[] { args });
        }
        private void AdvanceSearch()
        {
            // Created once and reused, so conditions set in the dialog carry over to the next
            // advanced search.
            if (myCriteria == null)
            {
                myCriteria = new ARPaymentAdvanceCriteria(myDBSetting);
            }


            // The dialog starts with the checkbox state currently shown on ucSearchResult1, and
            // its own choice is copied back after OK.
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            using (CYDETOR.TelroNex.FilterUI.FormAdvancedSearch form =
                      new CYDETOR.TelroNex.FilterUI.FormAdvancedSearch(myCriteria, myDBSetting))
            {
                // Nothing is searched or changed unless the dialog closes with OK.
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // Unlike BasicSearch, the tick column is ensured before the refill rather than
                    // after it.
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    {
                        AddNewColumn();
                    }
                    // The criteria tab shows the advanced conditions as readable lines, replacing
                    // the basic-search text.
                    memoEdit_Criteria.Lines = myCriteria.BuildReadableTextArray();
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    // The current cursor is saved so the finally block can restore it whether or
                    // not the search throws.
                    System.Windows.Forms.Cursor curCursor = System.Windows.Forms.Cursor.Current;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    myInSearch = true;
                    gridControl1.DataSource = null;
                    try
                    {
                        myCommand.AdvanceSearch(myCriteria, CYDETOR.TelroNex.Common.CommonFunction.BuildSQLColumns(false,
                            this.gridView1.Columns.View),
                            myDataTable, "ToBeUpdate");

                        gridControl1.DataSource = myDataTable;
                        // Runs only when the search and rebind succeeded.
                        ucSearchResult1.CheckAll();
                    }
                    catch (CYDETOR.Application.AppException ex)
                    {
                        // Only AppException is caught and shown; the grid stays unbound because
                        // DataSource was cleared above, and the script hook below still runs,
                        // while other exceptions leave the method.
                        CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                    }
                    finally
                    {
                        myInSearch = false;
                        System.Windows.Forms.Cursor.Current = curCursor;
                    }
                    FormInquiryEventArgs args = new FormInquiryEventArgs(panelTop, panelCenter,
                        tabControl1, gridControl1, this, myDataTable, myCommand);
                    myScriptObject.RunMethod("OnFormInquiry",
                        new Type[] {args.GetType()}, new object[] {args});
                }
            }
        }

        /// <summary>
        /// Joins the DocNo values of ticked rows, each in single quotes and separated by a comma
        /// and space; ticked rows A1 and A2 give 'A1', 'A2'.
        /// </summary>
        private string GenerateDocNosToString()
        {
            // Commits a pending tick edit so the row just clicked is counted.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

            // Select filters on the tick column; rows whose tick is null are not matched.
            DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = True");

            if (selectedRows.Length > 0)
            {
                String docNos = "";
                foreach (DataRow selectedRow in selectedRows)
                {
                    if (docNos.Length > 0)
                    {
                        docNos = docNos + ", ";
                    }
                    docNos = docNos + "'" + selectedRow["DocNo"].ToString() + "'";
                }
                return docNos;
            }
            else
            {
                // With no tick a message is shown, DialogResult is reset to None so a
                // dialog-result button does not close the form, and null is returned.
                CYDETOR.Application.AppMessage.ShowMessage(this, ARAPStringId.ShowMsg_ARPaymentNotSelected.Text());
                this.DialogResult = DialogResult.None;
                return null;
            }
        }
        #endregion

        #region Events

        private void ReloadAllColumns(object sender, EventArgs e)
        {
            // The flag stays set, so each later Inquiry also loads every column.
            myLoadAllColumns = true;
            BasicSearch(true);
        }

        private void cbEditGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips events that arrive before LoadCriteria has assigned myReportingCriteria.
            if (myReportingCriteria != null)
            {
                // The selected text is compared with each option's localized text because the item
                // index no longer matches the enum once Currency is removed; text matching no
                // option leaves GroupBy unchanged.
                if (cbEditGroupBy.SelectedItem.ToString() == ARListingGroupByOption.None.Text())
                {
                    myReportingCriteria.GroupBy = ARListingGroupByOption.None;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == ARListingGroupByOption.DebtorCode.Text())
                {
                    myReportingCriteria.GroupBy = ARListingGroupByOption.DebtorCode;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == ARListingGroupByOption.DebtorType.Text())
                {
                    myReportingCriteria.GroupBy = ARListingGroupByOption.DebtorType;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == ARListingGroupByOption.Agent.Text())
                {
                    myReportingCriteria.GroupBy = ARListingGroupByOption.Agent;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == ARListingGroupByOption.Currency.Text())
                {
                    myReportingCriteria.GroupBy = ARListingGroupByOption.Currency;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == ARListingGroupByOption.Area.Text())
                {
                    myReportingCriteria.GroupBy = ARListingGroupByOption.Area;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == ARListingGroupByOption.Date.Text())
                {
                    myReportingCriteria.GroupBy = ARListingGroupByOption.Date;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == ARListingGroupByOption.Month.Text())
                {
                    myReportingCriteria.GroupBy = ARListingGroupByOption.Month;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == ARListingGroupByOption.Year.Text())
                {
                    myReportingCriteria.GroupBy = ARListingGroupByOption.Year;
                }
            }
        }

        private void cbEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria == null) return;
            // SortBy is taken from the index, so the sort combo's items must stay in
            // ListingSortByOption order.
            if (myReportingCriteria.SortBy != (ListingSortByOption)cbEditSortBy.SelectedIndex)
            {
                myReportingCriteria.SortBy = (ListingSortByOption)cbEditSortBy.SelectedIndex;
            }
            // An empty text means nothing is selected, and the grid sort is left as it is.
            if (this.cbEditSortBy.Text != "")
            {
                SortByOption();
            }
        }
        private void cbEditReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria == null) return;
        }


        private void simpleButtonCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void sbtnToggleOptions_Click(object sender, System.EventArgs e)
        {
            // Shows or hides the whole options panel and sets the button caption to the action it
            // will do next.
            panelTop.Visible = !panelTop.Visible;
            if (panelTop.Visible)
            {
                sbtnToggleOptions.Text = ARAPStringId.Code_HideOptions.Text();
            }
            else
            {
                sbtnToggleOptions.Text = ARAPStringId.Code_ShowOptions.Text();
            }
        }

        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            AdvanceSearch();
        }

        private void sbtnInquiry_Click(object sender, System.EventArgs e)
        {
            // The editor dates are copied into the criteria before the range check.
            myReportingCriteria.FromDate = dateEditFrom.DateTime;
            myReportingCriteria.ToDate = dateEditTo.DateTime;

            // A cleared editor can hold DBNull; turning it into null lets the test below treat it
            // as no To date.
            if (dateEditFrom.EditValue == System.DBNull.Value)
                dateEditFrom.EditValue = null;
            if (dateEditTo.EditValue == System.DBNull.Value)
                dateEditTo.EditValue = null;
            // The range is checked only when a To date is present; From later than To shows an
            // error, moves focus to From and stops before any search.
            if ((dateEditTo.EditValue != null) && (dateEditFrom.DateTime > dateEditTo.DateTime))
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ARAPStringId.ErrorMsg_DataRangeIncorrectly_FromDateIsLargerThanToDate.Text());
                dateEditFrom.Focus();
                return;
            }

            // Loads all columns once ReloadAllColumns has run, otherwise only the columns the grid
            // view uses.
            BasicSearch(myLoadAllColumns);
            if (this.cbEditSortBy.Text != "")
            {
                SortByOption();
            }
            // Ticks the result rows after the search, so Preview and Print have DocKeys without
            // further clicks.
            ucSearchResult1.CheckAll();
            this.memoEdit_Criteria.Lines = myReportingCriteria.ReadableTextArray;
            // The toggle button is enabled only while the grid has a data source.
            this.sbtnToggleOptions.Enabled = (gridControl1.DataSource != null);
            this.gridControl1.Focus();
            // Logs the inquiry with the login user ID and the criteria text just shown on the
            // criteria tab.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, ARPaymentString.InquiredPrintARPaymentListing.Text(myUserAuthentication.LoginUserID), this.memoEdit_Criteria.Text);
        }

        private void cbCancelledOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                // The combo holds CancelledDocumentOption in enum order, so its index is cast
                // straight to the enum.
                myReportingCriteria.IsPrintCancelled = (CancelledDocumentOption)this.cbCancelledOption.SelectedIndex;
            }
        }

        private void FormARPaymentList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveCriteria();
        }

        private void FormARPaymentPrintSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is on, so these keys reach the form before the focused control; F9
            // Inquiry, F8 Preview, F7 Print and F6 toggle options, each only while its button is
            // enabled.
            if (e.KeyCode == System.Windows.Forms.Keys.F9)
            {
                if (this.sbtnInquiry.Enabled)
                {
                    sbtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F8)
            {
                if (this.previewButton1.Enabled)
                {
                    this.previewButton1.PerformClick();
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F7)
            {
                if (this.printButton1.Enabled)
                {
                    this.printButton1.PerformClick();
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F6)
            {
                if (this.sbtnToggleOptions.Enabled)
                {
                    this.sbtnToggleOptions.PerformClick();
                }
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
        /// Joins the items with a comma and space and none after the last; 10, 20, 30 gives 10, 20,
        /// 30 as one string and an empty list gives an empty string.
        /// </summary>
        public static string ArrayToString(System.Collections.ArrayList list)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                sb.Append(list[i]);
                if (i != list.Count - 1)
                {
                    sb.Append(", ");
                }
            }
            return sb.ToString();
        }

        private void chkEditShowTransDesc_CheckedChanged(object sender, EventArgs e)
        {
            // Needs myReportingCriteria to be assigned; LoadCriteria assigns it before it sets
            // Checked on these check boxes.
            myReportingCriteria.IsShowTransactionDescription = chkEditShowTransDesc.Checked;
        }

        private void chkEditShowProject_CheckedChanged(object sender, EventArgs e)
        {
            myReportingCriteria.IsShowProject = chkEditShowProject.Checked;
        }

        private void chkEditShowDepartment_CheckedChanged(object sender, EventArgs e)
        {
            myReportingCriteria.IsShowDepartment = chkEditShowDepartment.Checked;
        }

        private void FormARPaymentPrintSearch_Load(object sender, EventArgs e)
        {
            // Applies the layout for the current multi-currency setting before registering for
            // later changes to it.
            SetModuleFeature();
            // The delegate is stored in a field so Dispose can remove this same instance.
            myModuleDelegate = new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(InvokeModuleFeature);
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(
                myModuleDelegate);

            // Called once the form loads, giving the script the criteria panel, button panel, tab
            // control, grid, form and command.
            FormInitializeEventArgs args = new FormInitializeEventArgs(panelTop, panelCenter,
                tabControl1, gridControl1, this, myCommand);
            myScriptObject.RunMethod("OnFormInitialize",
                new Type[] { args.GetType() }, new object[] { args });
        }

        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView sdr = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            int[] rowHandles = sdr.GetSelectedRows();
            // A single-row selection is ignored, and rows leaving a selection are never unticked;
            // only rows of a selection of two or more get ticked.
            if ((rowHandles != null) && (rowHandles.Length > 1))
            {
                for (int i = 0; i < rowHandles.Length; i++)
                {
                    // Group rows have no data row, so GetDataRow gives null for them and they are
                    // skipped.
                    DataRow dataRow = sdr.GetDataRow(rowHandles[i]);
                    if (dataRow != null)
                        dataRow["ToBeUpdate"] = true;
                }
            }
        }

        private void repositoryItemTextEdit_Cancelled_FormatEditValue(object sender,
            DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            // A null value is left as is; a value of T shows Cancelled and any other value shows
            // an empty cell.
            if (e.Value == null)
                return;
            if (e.Value.ToString() == "T")
            {
                e.Value = "Cancelled";
            }
            else
            {
                e.Value = "";
            }
        }

        private void SetModuleFeature()
        {
            CYDETOR.TelroNex.Controller.ModuleController moduleController =
                CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            int width = 0;
            int height = 0;

            // With multi-currency off, the currency filter row is hidden and the rows below it
            // move up one slot (Area from 136 to 114, Cancelled from 158 to 136), and the filter
            // box shrinks from 204 to 184 units high.
            if (!moduleController.MultiCurrency.Enable)
            {
                this.lblCurrency.Visible = false;
                this.ucCurrencySelector1.Visible = false;

                // Each offset is scaled by AutoScaleDimensions divided by 96; with a width of 120,
                // 120 / 96 * 128 = 160 pixels, and with 96 the value is unchanged.
                width = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96.0) * 4));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96.0) * 114));
                this.lblArea.Location = new System.Drawing.Point(width, height);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96.0) * 128));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96.0) * 114));
                this.ucAreaSelector1.Location = new System.Drawing.Point(width, height);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96.0) * 4));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96.0) * 136));
                this.lblCancelled.Location = new System.Drawing.Point(width, height);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96.0) * 128));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96.0) * 136));
                this.cbCancelledOption.Location = new System.Drawing.Point(width, height);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96.0) * 378));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96.0) * 134));
                simpleButtonAdvanceSearch.Location = new System.Drawing.Point(width, height);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96.0) * 270));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96.0) * 100));
                this.gbDetailedGL.Size = new Size(width, height);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96.0) * 270));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96.0) * 96));
                this.gbReportOption.Size = new Size(width, height);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96.0) * 510));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96.0) * 184));
                this.gbFilter.Size = new Size(width, height);

                // Currency grouping is removed from the group-by list when multi-currency is off;
                // BeginUpdate and EndUpdate wrap the change to the item list.
                if (this.cbEditGroupBy.Properties.Items.Contains(ARListingGroupByOption.Currency.Text()))
                {
                    this.cbEditGroupBy.Properties.Items.BeginUpdate();
                    this.cbEditGroupBy.Properties.Items.Remove(ARListingGroupByOption.Currency.Text());
                    this.cbEditGroupBy.Properties.Items.EndUpdate();
                }
            }
            else
            {
                this.lblCurrency.Visible = true;
                this.ucCurrencySelector1.Visible = true;

                width = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96.0) * 4));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96.0) * 136));
                this.lblArea.Location = new System.Drawing.Point(width, height);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96.0) * 128));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96.0) * 136));
                this.ucAreaSelector1.Location = new System.Drawing.Point(width, height);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96.0) * 4));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96.0) * 158));
                this.lblCancelled.Location = new System.Drawing.Point(width, height);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96.0) * 128));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96.0) * 158));
                this.cbCancelledOption.Location = new System.Drawing.Point(width, height);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96.0) * 378));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96.0) * 158));
                simpleButtonAdvanceSearch.Location = new System.Drawing.Point(width, height);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96.0) * 270));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96.0) * 100));
                this.gbDetailedGL.Size = new Size(width, height);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96.0) * 270));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96.0) * 96));
                this.gbReportOption.Size = new Size(width, height);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96.0) * 510));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96.0) * 204));
                this.gbFilter.Size = new Size(width, height);

                // When multi-currency is on again, Currency is reinserted at index 4, and only if
                // it is missing, so repeated calls never add it twice.
                if (!this.cbEditGroupBy.Properties.Items.Contains(ARListingGroupByOption.Currency.Text()))
                {
                    this.cbEditGroupBy.Properties.Items.BeginUpdate();
                    this.cbEditGroupBy.Properties.Items.Insert(4, ARListingGroupByOption.Currency.Text());
                    this.cbEditGroupBy.Properties.Items.EndUpdate();
                }
            }
        }

        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            // BeginInvoke queues SetModuleFeature on the form's own thread, so the layout change
            // runs there whichever thread raises the listener.
            BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            // The preview access right is checked first; without it nothing happens.
            if (myUserAuthentication.AccessRight.IsAccessible("AR_PMT_LISTING_REPORT_PREVIEW", this) == false) return;
            // With no data yet, Inquiry runs first through its button, so its date check and
            // search apply.
            if (gridControl1.DataSource == null)
                sbtnInquiry.PerformClick();

            string docKeys = this.SelectedDocKeysInString;
            // An empty key list means no row is ticked; a message is shown and DialogResult is
            // reset to None so the form stays open.
            if (docKeys == "")
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, ARAPStringId.ShowMsg_NoRecordSelected.Text());
                this.DialogResult = DialogResult.None;
                return;
            }

            // This second command only supplies ReportOption; the report data comes from myCommand
            // with the ticked DocKeys and the current criteria.
            CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentReportCommand reportCommand = ARPaymentReportCommand.Create(myDBSetting);
            // ReportInfo carries the report title, the print and export access-right names and the
            // readable criteria text.
            CYDETOR.TelroNex.Report.ReportInfo info = new CYDETOR.TelroNex.Report.ReportInfo(
            ARPaymentString.PrintARPaymentListing.Text(),
            "AR_PMT_LISTING_REPORT_PRINT", "AR_PMT_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);

            CYDETOR.TelroNex.Report.ReportTool.PreviewReport("AR Payment Listing",
            myCommand.GetDocumentListingReportDataSource(docKeys,
            this.ARPaymentReportingCriteria),
            myDBSetting, e.DefaultReport, false, reportCommand.ReportOption, info);
        }

        private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            // Same steps as preview, but checks the print right and calls PrintReport.
            if (myUserAuthentication.AccessRight.IsAccessible("AR_PMT_LISTING_REPORT_PRINT", this) == false) return;
            if (gridControl1.DataSource == null)
                sbtnInquiry.PerformClick();

            string docKeys = this.SelectedDocKeysInString;
            if (docKeys == "")
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, ARAPStringId.ShowMsg_NoRecordSelected.Text());
                this.DialogResult = DialogResult.None;
                return;
            }

            CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentReportCommand reportCommand = ARPaymentReportCommand.Create(myDBSetting);
            CYDETOR.TelroNex.Report.ReportInfo info = new CYDETOR.TelroNex.Report.ReportInfo(
            ARPaymentString.PrintARPaymentListing.Text(),
            "AR_PMT_LISTING_REPORT_PRINT", "AR_PMT_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);

            CYDETOR.TelroNex.Report.ReportTool.PrintReport("AR Payment Listing",
            myCommand.GetDocumentListingReportDataSource(docKeys,
            this.ARPaymentReportingCriteria),
            myDBSetting, e.DefaultReport, reportCommand.ReportOption, info);
        }

        private void chkEditShowControlAccount_CheckedChanged(object sender, EventArgs e)
        {
            myReportingCriteria.ShowControlAccount = chkEditShowControlAccount.Checked;
        }

        private void barBtnDesignListingStyleReport_ItemClick(object sender,
            DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the designer for the same report type used by preview and print.
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("AR Payment Listing", myDBSetting);
        }

        /// <summary>
        /// Method to refresh design report visibility
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            // Runs in the constructor and again from the access-right listener; the design menu
            // item is shown only when TOOLS_RPT_SHOW is accessible.
            bool isAccessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignListingStyleReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.
                             ToBarItemVisibility(isAccessible);
        }

        private void SortByOption()
        {
            // The selected index picks one entry of the array below: index 0 sorts DocNo ascending
            // and clears DocDate, index 1 sorts DocDate ascending and clears DocNo.
            ListingSortByOption sortByOption = (ListingSortByOption)cbEditSortBy.SelectedIndex;
            // Entry order must follow ListingSortByOption order, because the index is compared
            // with the enum value cast to int.
            string[] sortArray = new string[] {
                                    "DocNo",
                                    "DocDate"
                                    };
            for (int i = 0; i < sortArray.Length; i++)
            {
                string sortText = sortArray[i];

                if (i == (int)sortByOption)
                {
                    gridView1.Columns[sortText].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }
                else
                {
                    gridView1.Columns[sortText].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
            }
        }

        #region gridview Event

        /// <summary>
        /// 双击查看单据
        /// </summary>
        private void GoToDocument()
        {
            // Uses the focused row of the grid's focused view.
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)gridControl1.FocusedView;
            DataRow row = view.GetDataRow(view.FocusedRowHandle);
            // A focused group row has no data row, so nothing is opened.
            if (row != null)
            {
                string formName = "RP";
                CYDETOR.Data.DBSetting m_dbSetting = myDBSetting;
                // DocKey is converted to a long and passed with the form name RP to
                // DocumentDispatcher to open that document.
                long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(m_dbSetting, formName, docKey);
            }
        }
        #endregion

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;//避免因查找而自动跳转
            }

            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            // Hit information tells whether the double-click landed on a data row rather than a
            // header, footer or empty area.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(view);

            if (hitInfo.InRow)
            {
                // Drill-down also needs the SYS_BHV_DRILLDOWN access right.
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    this.GoToDocument();
                }
            }
        }

        private void gridView1_CustomDrawGroupPanel(object sender,
            DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            // Drawing of the group panel text is handed to a shared helper with this form's
            // setting.
            CYDETOR.TelroNex.CommonAccounting.CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Saves the options again here, so disposing the form without closing it still stores
            // them.
            SaveCriteria();

            // Removes the module listener so the controller stops calling back into this form
            // after disposal.
            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController != null)
                CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(
                    myModuleDelegate);
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer-built layout that wires the handlers used above, binds each grid column to its
        /// field name, adds the check and cancelled editors to the grid, and turns on KeyPreview so
        /// the form sees F6 to F9 first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormARPaymentPrintListing));
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.colToHomeRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToDebtorRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalUnappliedAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefundAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalPaymentAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffAmount = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.gbReportOption = new DevExpress.XtraEditors.GroupControl();
            this.chkEditShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cbEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.label7 = new System.Windows.Forms.Label();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.ucarPaymentSelector1 = new CYDETOR.TelroNex.FilterUI.UCARPaymentSelector();
            this.cbCancelledOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblDebtor = new System.Windows.Forms.Label();
            this.ucDebtorSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.lblDebtorType = new System.Windows.Forms.Label();
            this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            this.lblSalesAgent = new System.Windows.Forms.Label();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.lblArea = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.lblDocNo = new System.Windows.Forms.Label();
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
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).BeginInit();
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
            this.colDocDate,
            this.colDebtorCode,
            this.colCompanyName,
            this.colDescription,
            this.colPaymentAmount,
            this.colCurrencyCode,
            this.colCancelled,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colCreatedTimeStamp,
            this.colCreatedUserID,
            this.colToHomeRate,
            this.colToDebtorRate,
            this.colLocalUnappliedAmount,
            this.colRefundAmount,
            this.colLocalPaymentAmount,
            this.colKnockOffAmount,
            this.colProjNo,
            this.colProjDesc,
            this.colDeptNo,
            this.colDeptDesc,
            this.colDocNo2});
            this.gridView1.GridControl = this.gridControl1;
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridView1_CustomDrawGroupPanel);
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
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
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            this.colDebtorCode.OptionsColumn.AllowEdit = false;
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
            // colToHomeRate
            // 
            resources.ApplyResources(this.colToHomeRate, "colToHomeRate");
            this.colToHomeRate.FieldName = "ToHomeRate";
            this.colToHomeRate.Name = "colToHomeRate";
            this.colToHomeRate.OptionsColumn.AllowEdit = false;
            // 
            // colToDebtorRate
            // 
            resources.ApplyResources(this.colToDebtorRate, "colToDebtorRate");
            this.colToDebtorRate.FieldName = "ToDebtorRate";
            this.colToDebtorRate.Name = "colToDebtorRate";
            this.colToDebtorRate.OptionsColumn.AllowEdit = false;
            // 
            // colLocalUnappliedAmount
            // 
            resources.ApplyResources(this.colLocalUnappliedAmount, "colLocalUnappliedAmount");
            this.colLocalUnappliedAmount.FieldName = "LocalUnappliedAmount";
            this.colLocalUnappliedAmount.Name = "colLocalUnappliedAmount";
            this.colLocalUnappliedAmount.OptionsColumn.AllowEdit = false;
            // 
            // colRefundAmount
            // 
            resources.ApplyResources(this.colRefundAmount, "colRefundAmount");
            this.colRefundAmount.FieldName = "RefundAmt";
            this.colRefundAmount.Name = "colRefundAmount";
            this.colRefundAmount.OptionsColumn.AllowEdit = false;
            // 
            // colLocalPaymentAmount
            // 
            resources.ApplyResources(this.colLocalPaymentAmount, "colLocalPaymentAmount");
            this.colLocalPaymentAmount.FieldName = "LocalPaymentAmt";
            this.colLocalPaymentAmount.Name = "colLocalPaymentAmount";
            this.colLocalPaymentAmount.OptionsColumn.AllowEdit = false;
            // 
            // colKnockOffAmount
            // 
            resources.ApplyResources(this.colKnockOffAmount, "colKnockOffAmount");
            this.colKnockOffAmount.FieldName = "KnockOffAmt";
            this.colKnockOffAmount.Name = "colKnockOffAmount";
            this.colKnockOffAmount.OptionsColumn.AllowEdit = false;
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
            this.panel2.Controls.Add(this.ucarPaymentSelector1);
            this.panel2.Controls.Add(this.cbCancelledOption);
            this.panel2.Controls.Add(this.lblDate);
            this.panel2.Controls.Add(this.lblDebtor);
            this.panel2.Controls.Add(this.ucDebtorSelector1);
            this.panel2.Controls.Add(this.lblDebtorType);
            this.panel2.Controls.Add(this.ucDebtorTypeSelector1);
            this.panel2.Controls.Add(this.lblSalesAgent);
            this.panel2.Controls.Add(this.ucSalesAgentSelector1);
            this.panel2.Controls.Add(this.lblCurrency);
            this.panel2.Controls.Add(this.ucCurrencySelector1);
            this.panel2.Controls.Add(this.lblArea);
            this.panel2.Controls.Add(this.ucAreaSelector1);
            this.panel2.Controls.Add(this.lblCancelled);
            this.panel2.Controls.Add(this.lblDocNo);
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
            // ucarPaymentSelector1
            // 
            resources.ApplyResources(this.ucarPaymentSelector1, "ucarPaymentSelector1");
            this.ucarPaymentSelector1.Name = "ucarPaymentSelector1";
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
            // lblDebtor
            // 
            resources.ApplyResources(this.lblDebtor, "lblDebtor");
            this.lblDebtor.Name = "lblDebtor";
            // 
            // ucDebtorSelector1
            // 
            resources.ApplyResources(this.ucDebtorSelector1, "ucDebtorSelector1");
            this.ucDebtorSelector1.Name = "ucDebtorSelector1";
            // 
            // lblDebtorType
            // 
            resources.ApplyResources(this.lblDebtorType, "lblDebtorType");
            this.lblDebtorType.Name = "lblDebtorType";
            // 
            // ucDebtorTypeSelector1
            // 
            resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
            // 
            // lblSalesAgent
            // 
            resources.ApplyResources(this.lblSalesAgent, "lblSalesAgent");
            this.lblSalesAgent.Name = "lblSalesAgent";
            // 
            // ucSalesAgentSelector1
            // 
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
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
            // lblDocNo
            // 
            resources.ApplyResources(this.lblDocNo, "lblDocNo");
            this.lblDocNo.Name = "lblDocNo";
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
            this.panelHeader1.HelpTopicId = "A_R_Receive_Payment.htm#ar014";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormARPaymentPrintListing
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
            this.Name = "FormARPaymentPrintListing";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormARPaymentList_Closing);
            this.Load += new System.EventHandler(this.FormARPaymentPrintSearch_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormARPaymentPrintSearch_KeyDown);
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
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).EndInit();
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

        /// <summary>
        /// Base for the arguments handed to the script: it only stores the references given to its
        /// constructor and exposes them read-only.
        /// </summary>
        public class FormEventArgs
        {
            private DevExpress.XtraEditors.PanelControl myPanelCriteria;
            private DevExpress.XtraEditors.PanelControl myPanelButtons;
            private DevExpress.XtraTab.XtraTabControl myTabControl;
            private DevExpress.XtraGrid.GridControl myGridControl;
            private FormARPaymentPrintListing myForm;
            private ARPaymentReportCommand myCommand;

            /// <summary>
            /// The criteria panel is panelTop and the button panel is panelCenter in both calls
            /// made by the form.
            /// </summary>
            public FormEventArgs(
                DevExpress.XtraEditors.PanelControl pnlCriteria,
                DevExpress.XtraEditors.PanelControl pnlButtons,
                DevExpress.XtraTab.XtraTabControl tabControl,
                DevExpress.XtraGrid.GridControl gridControl,
                FormARPaymentPrintListing form,
                ARPaymentReportCommand cmd)
            {
                myPanelCriteria = pnlCriteria;
                myPanelButtons = pnlButtons;
                myTabControl = tabControl;
                myGridControl = gridControl;
                myForm = form;
                myCommand = cmd;
            }

            public ARPaymentReportCommand Command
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

            public FormARPaymentPrintListing Form
            {
                get { return myForm; }
            }
        }

        /// <summary>
        /// Passed to OnFormInitialize from the Load handler; it adds nothing to its base.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(
                DevExpress.XtraEditors.PanelControl pnlCriteria,
                DevExpress.XtraEditors.PanelControl pnlButtons,
                DevExpress.XtraTab.XtraTabControl tabControl,
                DevExpress.XtraGrid.GridControl gridControl,
                FormARPaymentPrintListing form,
                ARPaymentReportCommand cmd)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
            }
        }

        /// <summary>
        /// Passed to OnFormInquiry after each search; it adds the result table.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            private DataTable myResultTable;
            public FormInquiryEventArgs(
                DevExpress.XtraEditors.PanelControl pnlCriteria,
                DevExpress.XtraEditors.PanelControl pnlButtons,
                DevExpress.XtraTab.XtraTabControl tabControl,
                DevExpress.XtraGrid.GridControl gridControl,
                FormARPaymentPrintListing form,
                System.Data.DataTable resultTable,
                ARPaymentReportCommand cmd)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
                // Holds the form's myDataTable itself, so the script reads and changes the same
                // table the grid shows.
                myResultTable = resultTable;
            }

            public DataTable ResultTable
            {
                get { return myResultTable; }
            }
        }

    }
}
