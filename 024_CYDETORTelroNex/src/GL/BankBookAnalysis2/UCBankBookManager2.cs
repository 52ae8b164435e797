/*
 * Shows a summary grid of bank accounts as of a chosen date, with two nested detail levels for
 * issued and received post-dated cheques, and lets the user open a detail row's source document.
 * The host calls Initialize once with a database setting, which creates the analysis manager, the
 * user-rights object and the currency and date formatting. The host then calls Reload with a date.
 * Reload runs the inquiry only when the date part changed or a re-inquiry is forced, and binds the
 * resulting table to the grid. Double-clicks and the right-click menu both check the
 * SYS_BHV_DRILLDOWN access right before opening anything.
 */
#region Using
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using CYDETOR.Data;
using CYDETOR.Application;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.GL.AccountBalanceInquiry;
using CYDETOR.TelroNex.GL.BankBook2;
using CYDETOR.TelroNex.XtraUtils;
#endregion

namespace CYDETOR.TelroNex.GL.BankBookAnalysis2
{
    /// <summary>
    /// IsInitialize and IsReload let the host tell whether Initialize and Reload have run on this
    /// control.
    /// </summary>
    public class UCBankBookManager2 : DevExpress.XtraEditors.XtraUserControl
    {
        private BankBookManagerAnalysis2 bankBookManager;
        private DBSetting myDBSetting = null;
        /// <summary>
        /// Set by Initialize; Reload does nothing until it is true.
        /// </summary>
        private bool myIsInitialize;
        /// <summary>
        /// Becomes true on the first Reload after Initialize, even when that call skips the inquiry
        /// because the date is unchanged; Initialize sets it back to false.
        /// </summary>
        private bool myIsReload;
        private DataTable myResultDataTable;
        /// <summary>
        /// Date of the last requested inquiry, compared by date part only. It starts at the
        /// DateTime default, so the first Reload with any other date runs the inquiry.
        /// </summary>
        private DateTime myToDate;
        /// <summary>
        /// Tracks the mouse button last pressed on the three views, so the double-click handlers
        /// act only for the left button.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Makes repeated Initialize calls attach grid layout customization only once per control.
        /// </summary>
        private bool myHasInitializeGridLayout = false;
        private UserAuthentication myUserAuthentication;

        private IContainer components;
        private BarButtonItem barBtnViewSourceDocument;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarDockControl barDockControlTop;
        private BarManager barManager1;
        private PopupMenu popupMenuReport;
        private GridColumn colAvailableBal;
        private GridColumn colBankAccount;
        private GridColumn colChequeNo;
        private GridColumn colChequeNo1;
        private GridColumn colCurrencyCode;
        private GridColumn colDescription;
        private GridColumn colDescription1;
        private GridColumn colDescription2;
        private GridColumn colDocDate;
        private GridColumn colDocDate1;
        private GridColumn colDocNo;
        private GridColumn colDocNo1;
        private GridColumn colDocType;
        private GridColumn colDocType1;
        private GridColumn colFloatDay;
        private GridColumn colFloatDay1;
        private GridColumn colFutureBal;
        private GridColumn colLedgerBal;
        private GridColumn colODLimit;
        private GridColumn colPaymentAmt;
        private GridColumn colPaymentAmt1;
        private GridColumn colPaymentMethod;
        private GridColumn colPDChequeIssued;
        private GridColumn colPDChequeReceived;
        private GridControl gctrReport;
        private GridView gvPDChequeIssued;
        private GridView gvPDChequeReceived;
        private GridView gvSummary;

        /// <summary>
        /// The designer setup runs first because the helpers below need the three views to exist.
        /// Right-click also selects the row, so the popup menu acts on the clicked row.
        /// </summary>
        public UCBankBookManager2()
        {
            InitializeComponent();
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gvSummary);
            myMouseDownHelper.Init(gvPDChequeIssued);
            myMouseDownHelper.Init(gvPDChequeReceived);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvSummary);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvPDChequeIssued);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvPDChequeReceived);

            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvSummary);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvPDChequeIssued);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvPDChequeReceived);
        }

        /// <summary>
        /// Marks the balance and amount columns for currency formatting and DocDate for date
        /// formatting, then applies this to the controls here. It needs myDBSetting, so it runs
        /// from Initialize.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
            formControlUtil.AddField("ODLimit", "Currency");
            formControlUtil.AddField("LedgerBal", "Currency");
            formControlUtil.AddField("AvailableBal", "Currency");
            formControlUtil.AddField("PDChequeIssued", "Currency");
            formControlUtil.AddField("PDChequeReceived", "Currency");
            formControlUtil.AddField("FutureBal", "Currency");
            formControlUtil.AddField("PaymentAmt", "Currency");
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// toDate is not used here; the first inquiry happens in Reload. A second Initialize
        /// replaces the manager and resets IsReload but keeps myToDate, so a following Reload with
        /// the same date and no force will not re-inquire.
        /// </summary>
        public void Initialize(DBSetting dbSetting, DateTime toDate)
        {
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            bankBookManager = BankBookManagerAnalysis2.Create(myDBSetting);
            InitializeFormControl();
            myIsInitialize = true;
            myIsReload = false;

            if (!myHasInitializeGridLayout)
            {
                new CustomizeGridLayout(myDBSetting, Name, gvSummary);
                new CustomizeGridLayout(myDBSetting, Name, gvPDChequeIssued);
                new CustomizeGridLayout(myDBSetting, Name, gvPDChequeReceived);
                myHasInitializeGridLayout = true;
            }
        }

        public bool IsInitialize
        {
            get { return myIsInitialize; }
        }

        public bool IsReload
        {
            get { return myIsReload; }
        }

        /// <summary>
        /// Example: after Reload(1 March 10:00, false), a call with 1 March 17:00 and
        /// forceReInquiry false returns at the date check, while 2 March, or forceReInquiry true,
        /// runs the inquiry. A DataAccessException is shown as a message and leaves the grid's data
        /// source as it was, while myToDate already holds the new date.
        /// </summary>
        public void Reload(DateTime toDate, bool forceReInquiry)
        {
            if (!IsInitialize)
            {
                return;
            }
            myIsReload = true;

            if (myToDate.Date == toDate.Date && !forceReInquiry)
            {
                return;
            }
            myToDate = toDate;            
            try
            {
                Inquire(toDate);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            // The two nodes attach the detail views under the relation names PDChequeIssuedDetail
            // and PDChequeReceivedDetail. barBtnViewSourceDocument_ItemClick recognises the
            // received level by that name.
            gctrReport.DataSource = myResultDataTable;
            gctrReport.LevelTree.Nodes.Add("PDChequeIssuedDetail", gvPDChequeIssued);
            gctrReport.LevelTree.Nodes.Add("PDChequeReceivedDetail", gvPDChequeReceived);
            gctrReport.ForceInitialize();
        }

        /// <summary>
        /// After the manager's inquiry, takes the BankBookManagerAnalysis table from its data set.
        /// Exceptions are not caught here and reach Reload.
        /// </summary>
        private void Inquire(DateTime toDate)
        {
            bankBookManager.Inquire(toDate);
            myResultDataTable = bankBookManager.DsBankBookManagerAnalysis.Tables["BankBookManagerAnalysis"];
        }

        private void GoToDocument()
        {
            ColumnView colView = (ColumnView)(object)gctrReport.FocusedView;
            DataRow row = colView.GetDataRow(colView.FocusedRowHandle);
            if (row != null)
            {
                DrillDown drillDown = new DrillDown(myDBSetting);
            }
        }

        private void GoToDocumentPDChequeIssued()
        {
            // FocusedView may be a detail view. GetDataRow gives null when no data row is focused,
            // and then nothing opens.
            ColumnView colView = (ColumnView)(object)gctrReport.FocusedView;
            DataRow row = colView.GetDataRow(colView.FocusedRowHandle);
            if (row != null)
            {
                // SourceType and SourceKey from the detail row are passed, with the database
                // setting, to DocumentDispatcher.Open.
                string sourceType = row["SourceType"].ToString();
                long sourceKey = CYDETOR.Data.Convert.ToInt64(row["SourceKey"]);
                DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
            }
        }

        /// <summary>
        /// Same steps as GoToDocumentPDChequeIssued; both read whichever view has focus.
        /// </summary>
        private void GoToDocumentPDChequeReceived()
        {
            ColumnView colView = (ColumnView)(object)gctrReport.FocusedView;
            DataRow row = colView.GetDataRow(colView.FocusedRowHandle);
            if (row != null)
            {
                string sourceType = row["SourceType"].ToString();
                long sourceKey = CYDETOR.Data.Convert.ToInt64(row["SourceKey"]);
                DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
            }
        }

        private void gvSummary_DoubleClick(object sender, EventArgs e)
        {
            // Ignores double-clicks that did not come from the left button. It then requires the
            // hit to be on a data row and the user to hold SYS_BHV_DRILLDOWN.
            if (!myMouseDownHelper.IsLeftMouseDown) return;

            GridHitInfo hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender);
            if (hitInfo.InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        private void gvPDChequeIssued_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown) return;

            GridHitInfo hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender);
            if (hitInfo.InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocumentPDChequeIssued();
            }
        }

        private void gvPDChequeReceived_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown) return;

            GridHitInfo hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender);
            if (hitInfo.InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocumentPDChequeReceived();
            }
        }

        /// <summary>
        /// Runs before the popup opens. The menu is cancelled when the user lacks the access right
        /// or no hit info is found. On a detail row the view-document item is shown. On a summary
        /// row or empty grid area the item is hidden but the menu still opens. On the column or
        /// group panel the menu is cancelled.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != popupMenuReport)
            {
                return;
            }

            // check access right
            if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                e.Cancel = true;
                return;
            }

            // outView receives, by ref, the view under the cursor; the new GridView only fills the
            // argument.
            GridView outView = new GridView();
            GridHitInfo hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gctrReport, ref outView);

            if (hitInfo == null)
            {
                e.Cancel = true;
                return;
            }
            if (hitInfo.InRow && (outView != gvSummary))
            {
                barBtnViewSourceDocument.Visibility = BarItemVisibility.Always;
            }
            else if (!hitInfo.InColumnPanel && !hitInfo.InGroupPanel)
            {
                barBtnViewSourceDocument.Visibility = BarItemVisibility.Never;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void gvSummary_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Enables the shared menu item only when the view raising the event has rows. All
            // three views apply the same rule to the one item.
            bool enabled = ((GridView)sender).RowCount > 0;
            if (barBtnViewSourceDocument != null)
                barBtnViewSourceDocument.Enabled = enabled;
        }

        private void gvPDChequeIssued_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            bool enabled = ((GridView)sender).RowCount > 0;
            if (barBtnViewSourceDocument != null)
                barBtnViewSourceDocument.Enabled = enabled;
        }

        private void gvPDChequeReceived_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            bool enabled = ((GridView)sender).RowCount > 0;
            if (barBtnViewSourceDocument != null)
                barBtnViewSourceDocument.Enabled = enabled;
        }

        /// <summary>
        /// Picks the handler by the focused view: the received-cheque level by its level name, any
        /// other detail view as issued cheques, and the main view through GoToDocument.
        /// </summary>
        private void barBtnViewSourceDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ColumnView colView = (ColumnView)(object)gctrReport.FocusedView;
            if (colView.LevelName == "PDChequeReceivedDetail")
                GoToDocumentPDChequeReceived();
            else if (colView.IsDetailView)
                GoToDocumentPDChequeIssued();
            else
                GoToDocument();
        }

        /// <summary>
        /// Disposes the designer container, when present, before the base control.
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
        /// gvSummary is the main view, and gvPDChequeIssued and gvPDChequeReceived are detail
        /// templates. Column FieldNames must match the inquiry table's columns, and the footer
        /// summary types on the balance columns are read from resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCBankBookManager2));
            GridLevelNode gridLevelNode1 = new GridLevelNode();
            GridLevelNode gridLevelNode2 = new GridLevelNode();
            this.gvPDChequeIssued = new GridView();
            this.colDocDate = new GridColumn();
            this.colDocType = new GridColumn();
            this.colDocNo = new GridColumn();
            this.colChequeNo = new GridColumn();
            this.colFloatDay = new GridColumn();
            this.colDescription1 = new GridColumn();
            this.colPaymentAmt = new GridColumn();
            this.gctrReport = new GridControl();
            this.gvPDChequeReceived = new GridView();
            this.colDocDate1 = new GridColumn();
            this.colDocType1 = new GridColumn();
            this.colDocNo1 = new GridColumn();
            this.colChequeNo1 = new GridColumn();
            this.colFloatDay1 = new GridColumn();
            this.colDescription2 = new GridColumn();
            this.colPaymentAmt1 = new GridColumn();
            this.gvSummary = new GridView();
            this.colBankAccount = new GridColumn();
            this.colDescription = new GridColumn();
            this.colCurrencyCode = new GridColumn();
            this.colLedgerBal = new GridColumn();
            this.colODLimit = new GridColumn();
            this.colAvailableBal = new GridColumn();
            this.colPDChequeIssued = new GridColumn();
            this.colPDChequeReceived = new GridColumn();
            this.colFutureBal = new GridColumn();
            this.colPaymentMethod = new GridColumn();
            this.barManager1 = new BarManager();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.barBtnViewSourceDocument = new BarButtonItem();
            this.popupMenuReport = new PopupMenu();
            ((ISupportInitialize)this.gvPDChequeIssued).BeginInit();
            ((ISupportInitialize)this.gctrReport).BeginInit();
            ((ISupportInitialize)this.gvPDChequeReceived).BeginInit();
            ((ISupportInitialize)this.gvSummary).BeginInit();
            ((ISupportInitialize)this.barManager1).BeginInit();
            ((ISupportInitialize)this.popupMenuReport).BeginInit();
            this.SuspendLayout();
            // 
            // gvPDChequeIssued
            // 
            this.gvPDChequeIssued.Columns.AddRange(new GridColumn[] {
                this.colDocDate,
                this.colDocType,
                this.colDocNo,
                this.colChequeNo,
                this.colFloatDay,
                this.colDescription1,
                this.colPaymentAmt});
            this.gvPDChequeIssued.GridControl = this.gctrReport;
            this.gvPDChequeIssued.Name = "gvPDChequeIssued";
            this.gvPDChequeIssued.OptionsBehavior.Editable = false;
            this.gvPDChequeIssued.OptionsView.ShowGroupPanel = false;
            this.gvPDChequeIssued.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gvPDChequeIssued_FocusedRowChanged);
            this.gvPDChequeIssued.DoubleClick += new EventHandler(this.gvPDChequeIssued_DoubleClick);
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "SourceType";
            this.colDocType.Name = "colDocType";
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colChequeNo
            // 
            resources.ApplyResources(this.colChequeNo, "colChequeNo");
            this.colChequeNo.FieldName = "ChequeNo";
            this.colChequeNo.Name = "colChequeNo";
            // 
            // colFloatDay
            // 
            resources.ApplyResources(this.colFloatDay, "colFloatDay");
            this.colFloatDay.FieldName = "FloatDay";
            this.colFloatDay.Name = "colFloatDay";
            // 
            // colDescription1
            // 
            resources.ApplyResources(this.colDescription1, "colDescription1");
            this.colDescription1.FieldName = "Description";
            this.colDescription1.Name = "colDescription1";
            // 
            // colPaymentAmt
            // 
            resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
            this.colPaymentAmt.FieldName = "PaymentAmt";
            this.colPaymentAmt.Name = "colPaymentAmt";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvPDChequeIssued;
            gridLevelNode1.RelationName = "Level1";
            gridLevelNode2.LevelTemplate = this.gvPDChequeReceived;
            gridLevelNode2.RelationName = "Level2";
            this.gctrReport.LevelTree.Nodes.AddRange(new GridLevelNode[] {
                gridLevelNode1,
                gridLevelNode2});
            this.gctrReport.MainView = this.gvSummary;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new BaseView[] {
                this.gvPDChequeReceived,
                this.gvSummary,
                this.gvPDChequeIssued});
            // 
            // gvPDChequeReceived
            // 
            this.gvPDChequeReceived.Columns.AddRange(new GridColumn[] {
                this.colDocDate1,
                this.colDocType1,
                this.colDocNo1,
                this.colChequeNo1,
                this.colFloatDay1,
                this.colDescription2,
                this.colPaymentAmt1});
            this.gvPDChequeReceived.GridControl = this.gctrReport;
            this.gvPDChequeReceived.Name = "gvPDChequeReceived";
            this.gvPDChequeReceived.OptionsBehavior.Editable = false;
            this.gvPDChequeReceived.OptionsView.ShowGroupPanel = false;
            this.gvPDChequeReceived.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gvPDChequeReceived_FocusedRowChanged);
            this.gvPDChequeReceived.DoubleClick += new EventHandler(this.gvPDChequeReceived_DoubleClick);
            // 
            // colDocDate1
            // 
            resources.ApplyResources(this.colDocDate1, "colDocDate1");
            this.colDocDate1.FieldName = "DocDate";
            this.colDocDate1.Name = "colDocDate1";
            // 
            // colDocType1
            // 
            resources.ApplyResources(this.colDocType1, "colDocType1");
            this.colDocType1.FieldName = "SourceType";
            this.colDocType1.Name = "colDocType1";
            // 
            // colDocNo1
            // 
            resources.ApplyResources(this.colDocNo1, "colDocNo1");
            this.colDocNo1.FieldName = "DocNo";
            this.colDocNo1.Name = "colDocNo1";
            // 
            // colChequeNo1
            // 
            resources.ApplyResources(this.colChequeNo1, "colChequeNo1");
            this.colChequeNo1.FieldName = "ChequeNo";
            this.colChequeNo1.Name = "colChequeNo1";
            // 
            // colFloatDay1
            // 
            resources.ApplyResources(this.colFloatDay1, "colFloatDay1");
            this.colFloatDay1.FieldName = "FloatDay";
            this.colFloatDay1.Name = "colFloatDay1";
            // 
            // colDescription2
            // 
            resources.ApplyResources(this.colDescription2, "colDescription2");
            this.colDescription2.FieldName = "Description";
            this.colDescription2.Name = "colDescription2";
            // 
            // colPaymentAmt1
            // 
            resources.ApplyResources(this.colPaymentAmt1, "colPaymentAmt1");
            this.colPaymentAmt1.FieldName = "PaymentAmt";
            this.colPaymentAmt1.Name = "colPaymentAmt1";
            // 
            // gvSummary
            // 
            this.gvSummary.Columns.AddRange(new GridColumn[] {
                this.colBankAccount,
                this.colDescription,
                this.colCurrencyCode,
                this.colLedgerBal,
                this.colODLimit,
                this.colAvailableBal,
                this.colPDChequeIssued,
                this.colPDChequeReceived,
                this.colFutureBal,
                this.colPaymentMethod});
            this.gvSummary.GridControl = this.gctrReport;
            this.gvSummary.Name = "gvSummary";
            this.gvSummary.OptionsBehavior.Editable = false;
            this.gvSummary.OptionsView.ShowFooter = true;
            this.gvSummary.OptionsView.ShowGroupPanel = false;
            this.gvSummary.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gvSummary_FocusedRowChanged);
            this.gvSummary.DoubleClick += new EventHandler(this.gvSummary_DoubleClick);
            // 
            // colBankAccount
            // 
            resources.ApplyResources(this.colBankAccount, "colBankAccount");
            this.colBankAccount.FieldName = "BankAccount";
            this.colBankAccount.Name = "colBankAccount";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colLedgerBal
            // 
            resources.ApplyResources(this.colLedgerBal, "colLedgerBal");
            this.colLedgerBal.FieldName = "LedgerBal";
            this.colLedgerBal.Name = "colLedgerBal";
            this.colLedgerBal.Summary.AddRange(new GridSummaryItem[] {
                new GridColumnSummaryItem((DevExpress.Data.SummaryItemType)resources.GetObject("colLedgerBal.Summary"))});
            // 
            // colODLimit
            // 
            resources.ApplyResources(this.colODLimit, "colODLimit");
            this.colODLimit.FieldName = "ODLimit";
            this.colODLimit.Name = "colODLimit";
            this.colODLimit.Summary.AddRange(new GridSummaryItem[] {
                new GridColumnSummaryItem((DevExpress.Data.SummaryItemType)resources.GetObject("colODLimit.Summary"))});
            // 
            // colAvailableBal
            // 
            resources.ApplyResources(this.colAvailableBal, "colAvailableBal");
            this.colAvailableBal.FieldName = "AvailableBal";
            this.colAvailableBal.Name = "colAvailableBal";
            this.colAvailableBal.Summary.AddRange(new GridSummaryItem[] {
                new GridColumnSummaryItem((DevExpress.Data.SummaryItemType)resources.GetObject("colAvailableBal.Summary"))});
            // 
            // colPDChequeIssued
            // 
            resources.ApplyResources(this.colPDChequeIssued, "colPDChequeIssued");
            this.colPDChequeIssued.FieldName = "PDChequeIssued";
            this.colPDChequeIssued.Name = "colPDChequeIssued";
            this.colPDChequeIssued.Summary.AddRange(new GridSummaryItem[] {
                new GridColumnSummaryItem((DevExpress.Data.SummaryItemType)resources.GetObject("colPDChequeIssued.Summary"))});
            // 
            // colPDChequeReceived
            // 
            resources.ApplyResources(this.colPDChequeReceived, "colPDChequeReceived");
            this.colPDChequeReceived.FieldName = "PDChequeReceived";
            this.colPDChequeReceived.Name = "colPDChequeReceived";
            this.colPDChequeReceived.Summary.AddRange(new GridSummaryItem[] {
                new GridColumnSummaryItem((DevExpress.Data.SummaryItemType)resources.GetObject("colPDChequeReceived.Summary"))});
            // 
            // colFutureBal
            // 
            resources.ApplyResources(this.colFutureBal, "colFutureBal");
            this.colFutureBal.FieldName = "FutureBal";
            this.colFutureBal.Name = "colFutureBal";
            this.colFutureBal.Summary.AddRange(new GridSummaryItem[] {
                new GridColumnSummaryItem((DevExpress.Data.SummaryItemType)resources.GetObject("colFutureBal.Summary"))});
            // 
            // colPaymentMethod
            // 
            resources.ApplyResources(this.colPaymentMethod, "colPaymentMethod");
            this.colPaymentMethod.FieldName = "PaymentMethod";
            this.colPaymentMethod.Name = "colPaymentMethod";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[] {
                this.barBtnViewSourceDocument});
            this.barManager1.MaxItemId = 5;
            this.barManager1.QueryShowPopupMenu += new QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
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
            // barBtnViewSourceDocument
            // 
            resources.ApplyResources(this.barBtnViewSourceDocument, "barBtnViewSourceDocument");
            this.barBtnViewSourceDocument.Id = 4;
            this.barBtnViewSourceDocument.Name = "barBtnViewSourceDocument";
            this.barBtnViewSourceDocument.ItemClick += new ItemClickEventHandler(this.barBtnViewSourceDocument_ItemClick);
            // 
            // popupMenuReport
            // 
            this.popupMenuReport.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.barBtnViewSourceDocument)});
            this.popupMenuReport.Manager = this.barManager1;
            this.popupMenuReport.Name = "popupMenuReport";
            // 
            // UCBankBookManager2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.gctrReport);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "UCBankBookManager2";
            ((ISupportInitialize)this.gvPDChequeIssued).EndInit();
            ((ISupportInitialize)this.gctrReport).EndInit();
            ((ISupportInitialize)this.gvPDChequeReceived).EndInit();
            ((ISupportInitialize)this.gvSummary).EndInit();
            ((ISupportInitialize)this.barManager1).EndInit();
            ((ISupportInitialize)this.popupMenuReport).EndInit();
            this.ResumeLayout(false);
        }
    }
}
