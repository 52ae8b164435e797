/*
 * Shows a bank-book summary grid whose rows expand into two detail levels of post-dated cheques
 * issued and received, filled from a BankBookManagerAnalysis query up to a cut-off date. Callers
 * must run Initialize before Reload, because Reload does nothing until myIsInitialize is set.
 * Reload keeps the last cut-off in myToDate and re-queries only when the day changes or a re-query
 * is forced. Double-clicks and the context menu both lead to drill-down, and both are gated by the
 * SYS_BHV_DRILLDOWN access right. Which drill-down runs depends on the grid level that has focus.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.XtraUtils;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
using System.Data;

namespace CYDETOR.TelroNex.GL.BankBook
{
    public partial class UCBankBookManager : DevExpress.XtraEditors.XtraUserControl
    {
        private DBSetting myDBSetting;

        /// <summary>
        /// Set only by Initialize; until then Reload returns without touching the grid.
        /// </summary>
        private bool myIsInitialize;
        /// <summary>
        /// Becomes true on any Reload after initialization, even one that returns early for an
        /// unchanged date or fails in Inquire.
        /// </summary>
        private bool myIsReload;
        private DataTable myResultDataTable;
        /// <summary>
        /// Starts at the DateTime default, so the first Reload with any real day always reaches the
        /// query.
        /// </summary>
        private DateTime myToDate;

        /// <summary>
        /// The three double-click handlers read its IsLeftMouseDown and ignore double-clicks made
        /// with other buttons. Right-clicks also select rows through
        /// EnableRightMouseDownAsRowSelect.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;

        public UCBankBookManager()
        {
            InitializeComponent();

            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(this.gvSummary);
            myMouseDownHelper.Init(this.gvPDChequeIssued);
            myMouseDownHelper.Init(this.gvPDChequeReceived);

            GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvSummary);
            GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvPDChequeIssued);
            GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvPDChequeReceived);
        }

        BankBookManagerAnalysis bankBookManager;
        CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// The toDate argument is not used here; a cut-off date only takes effect through Reload.
        /// Field formats are registered before the analysis object is created.
        /// </summary>
        public void Initialize(DBSetting dbSetting, DateTime toDate)
        {
            myDBSetting = dbSetting;
            InitializeFormControl();

            bankBookManager = BankBookManagerAnalysis.Create(myDBSetting);
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting);

            myIsInitialize = true;
            myIsReload = false;

            new CustomizeGridLayout(myDBSetting, this.Name, this.gvSummary);
            new CustomizeGridLayout(myDBSetting, this.Name, this.gvPDChequeIssued);
            new CustomizeGridLayout(myDBSetting, this.Name, this.gvPDChequeReceived);
        }

        public bool IsInitialize
        {
            get
            {
                return myIsInitialize;
            }
        }

        public bool IsReload
        {
            get
            {
                return myIsReload;
            }
        }

        /// <summary>
        /// Only the Date parts are compared. A call for the same day at a different time returns
        /// without querying unless forceReInquiry is true.
        /// </summary>
        public void Reload(DateTime toDate, bool forceReInquiry)
        {
            if (!IsInitialize)
                return;

            myIsReload = true;

            if ((myToDate.Date == toDate.Date) && (!forceReInquiry))
                return;
            // The date is stored before Inquire runs. If Inquire throws, a later call for the same
            // day with forceReInquiry false will not retry.
            myToDate = toDate;
            try
            {
                Inquire(toDate);
            }
            catch (DataAccessException ex)
            {
                // The grid keeps its previous data source. Only DataAccessException is caught
                // here; other exceptions propagate to the caller.
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            this.gctrReport.DataSource = myResultDataTable;
            // These level names are what barBtnViewSourceDocument_ItemClick compares against
            // view.LevelName to pick a drill-down.
            gctrReport.LevelTree.Nodes.Add("PDChequeIssuedDetail", gvPDChequeIssued);
            gctrReport.LevelTree.Nodes.Add("PDChequeReceivedDetail", gvPDChequeReceived);
            this.gctrReport.ForceInitialize();
        }

        private void Inquire(DateTime toDate)
        {
            bankBookManager.Inquire(toDate);

            // The master table is taken by name from the data set that Inquire fills. The detail
            // levels resolve against that data set.
            myResultDataTable = bankBookManager.DsBankBookManagerAnalysis.Tables["BankBookManagerAnalysis"];
        }


        private void InitializeFormControl()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);

            // Each money column gets Currency formatting and DocDate gets Date formatting.
            // InitControls then applies these to the controls of this user control.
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

        private void gvSummary_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            // Drills down only when the double-click lands inside a data row and the user holds
            // the drill-down right.
            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                GoToDocument();
        }

        /// <summary>
        /// Opens an account drill-down only when the focused view, summary or detail, has a focused
        /// data row.
        /// </summary>
        private void GoToDocument()
        {
            ColumnView view = (ColumnView)gctrReport.FocusedView;

            if (view.GetDataRow(view.FocusedRowHandle) != null)
                new CYDETOR.TelroNex.GL.AccountBalanceInquiry.DrillDown(this.myDBSetting);
        }


        /// <summary>
        /// Reads SourceType and SourceKey from the focused detail row and hands them to
        /// DocumentDispatcher to open the source document. Nothing happens if no row is focused.
        /// </summary>
        private void GoToDocumentPDChequeIssued()
        {
            ColumnView view = (ColumnView)gctrReport.FocusedView;
            DataRow row = view.GetDataRow(view.FocusedRowHandle);
            if (row != null)
            {
                string myDocType = row["SourceType"].ToString();
                long myDocKey = CYDETOR.Data.Convert.ToInt64(row["SourceKey"]);
                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, myDocType, myDocKey);
            }
        }

        private void GoToDocumentPDChequeReceived()
        {
            ColumnView view = (ColumnView)gctrReport.FocusedView;
            DataRow row = view.GetDataRow(view.FocusedRowHandle);
            if (row != null)
            {
                string myDocType = row["SourceType"].ToString();
                long myDocKey = CYDETOR.Data.Convert.ToInt64(row["SourceKey"]);
                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, myDocType, myDocKey);
            }
        }

        private void gvPDChequeIssued_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                GoToDocumentPDChequeIssued();
        }

        private void gvPDChequeReceived_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                GoToDocumentPDChequeReceived();
        }

        /// <summary>
        /// Decides, per right-click, whether the menu opens and whether the view-source button
        /// shows. Without the access right the menu is cancelled, and it is also cancelled when
        /// there is no hit information. A row in a detail view shows the button. A summary row or
        /// other non-header area opens the menu with the button hidden. Column and group panels
        /// cancel the menu.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != this.popupMenuReport)
                return;

            if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                e.Cancel = true;
                return;
            }

            GridView view = new GridView();
            // The view passed by reference is compared with gvSummary after the call to tell
            // master rows from detail rows.
            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(this.gctrReport, ref view);

            if (hitInfo == null)
            {
                e.Cancel = true;
                return;
            }

            if (hitInfo.InRow && (view != this.gvSummary))
            {
                barBtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                return;
            }
            else if (!hitInfo.InColumnPanel && !hitInfo.InGroupPanel)
            {
                barBtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                return;
            }

            e.Cancel = true;
        }


        /// <summary>
        /// All three views share one button, so the view that last changed focus decides whether it
        /// is enabled, based on whether that view has any rows.
        /// </summary>
        private void gvSummary_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            bool visible = ((GridView)sender).RowCount > 0;

            if (barBtnViewSourceDocument != null)
                barBtnViewSourceDocument.Enabled = visible;
        }

        private void gvPDChequeIssued_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            bool visible = ((GridView)sender).RowCount > 0;

            if (barBtnViewSourceDocument != null)
                barBtnViewSourceDocument.Enabled = visible;
        }

        private void gvPDChequeReceived_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            bool visible = ((GridView)sender).RowCount > 0;

            if (barBtnViewSourceDocument != null)
                barBtnViewSourceDocument.Enabled = visible;
        }

        /// <summary>
        /// The received level is matched by name. Any other detail view is treated as cheques
        /// issued, and the master view falls back to GoToDocument.
        /// </summary>
        private void barBtnViewSourceDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ColumnView view = (ColumnView)gctrReport.FocusedView;
            if (view.LevelName == "PDChequeReceivedDetail")
                GoToDocumentPDChequeReceived();
            else if (view.IsDetailView)
                GoToDocumentPDChequeIssued();
            else
                GoToDocument();
        }
    }
}
