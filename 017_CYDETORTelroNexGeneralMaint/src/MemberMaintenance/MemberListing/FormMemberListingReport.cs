/*
 * Shows a member listing window: the user sets member filters and a sort choice, runs an inquiry
 * that fills a grid and a criteria text tab, then previews, prints or designs a report from the
 * same criteria. The form owns one MemberListingReportCommand built from the DBSetting. At
 * construction the filter selectors are handed that command's Criteria filter objects. The sort
 * choice and show-criteria flag are copied into Criteria before each inquiry, preview, print and
 * design run. Access rights gate preview and print, and a rights listener keeps the design-report
 * menu item's visibility current until Dispose removes it; closing the form saves the command's
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
namespace CYDETOR.TelroNex.GeneralMaint.MemberMaintenance.MemberListing {
    [SingleInstanceThreadForm]
    public class FormMemberListingReport : DevExpress.XtraEditors.XtraForm {
        private DBSetting myDBSetting;
        /// <summary>
        /// Holds the criteria, the last inquiry result (DataSetResult) and the report operations;
        /// FormClosed sets it to null after saving its settings.
        /// </summary>
        private MemberListingReportCommand myCommand;
        /// <summary>
        /// Kept in a field so Dispose can remove the same delegate instance that the constructor
        /// registered.
        /// </summary>
        private AccessRightListenerDelegate myAccessRightDelegate;
        protected UserAuthentication myUserAuthentication;
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barBtnReportOption;
        private DevExpress.XtraEditors.PanelControl panelMiddle;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.PanelControl panelTop;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditSortBy;
        private DevExpress.XtraEditors.CheckEdit chkEditShowCriteria;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.MemoEdit memoEdit_Criteria;
        private DevExpress.XtraGrid.GridControl gridCtl;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMember;
        private DevExpress.XtraGrid.Columns.GridColumn colMemberNo;
        private DevExpress.XtraGrid.Columns.GridColumn colMemberType;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress1;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress2;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress3;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress4;
        private DevExpress.XtraGrid.Columns.GridColumn colPostCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colIndividual;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colRace;
        private DevExpress.XtraGrid.Columns.GridColumn colGender;
        private DevExpress.XtraGrid.Columns.GridColumn colDOB;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colDepartment;
        private DevExpress.XtraGrid.Columns.GridColumn colTitle;
        private DevExpress.XtraGrid.Columns.GridColumn colMobilePhone;
        private DevExpress.XtraGrid.Columns.GridColumn colDirectPhone;
        private DevExpress.XtraGrid.Columns.GridColumn colDirectFax;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colIMAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colOpeningPoints;
        private System.Windows.Forms.Label label3;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private System.Windows.Forms.Label label4;
        private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private CYDETOR.TelroNex.FilterUI.POSFilterUI.UCRaceSelector ucRaceSelector1;
        private CYDETOR.TelroNex.FilterUI.POSFilterUI.UCMemberSelector ucMemberSelector1;
        private CYDETOR.TelroNex.FilterUI.POSFilterUI.UCMemberTypeSelector ucMemberTypeSelector1;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        internal DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private System.Windows.Forms.Label label7;
        private CYDETOR.TelroNex.FilterUI.POSFilterUI.UCDateOfBirthSelector ucDateOfBirthSelector1;
        private System.Windows.Forms.Label label8;
        private UCDateSelector ucDateSelector1;
        private DevExpress.XtraGrid.Columns.GridColumn colExpiryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterDate;

        /// <summary>
        /// Order matters: the command must exist and InitializeComponent must have created the
        /// controls before InitUserControls binds the one to the other, and the sort combo must be
        /// filled before an index is selected in it.
        /// </summary>
        public FormMemberListingReport(DBSetting dbSetting) {
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            myCommand = MemberListingReportCommand.Create(myDBSetting);
            InitializeComponent();
            this.AfterInitializeComponent();

            // Items are added in enum order, so a combo index equals a MemberSorting value; every
            // handler casts SelectedIndex straight back to MemberSorting.
            cbEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(MemberSorting)));

            InitUserControls();
            InitializeFormControl();

            // Enabled stays false until an inquiry succeeds; visibility is handled separately by
            // RefreshDesignReport, so the item needs both the right and a prior inquiry.
            barBtnDesignReport.Enabled = false;
            new CustomizeGridLayout(this.myDBSetting, this.Name, gvMember);

            // Called once now so visibility matches the current rights, then registered so later
            // rights changes re-run it.
            RefreshDesignReport();
            myAccessRightDelegate = new AccessRightListenerDelegate(this.RefreshDesignReport);
            myUserAuthentication.AccessRight.AddListener(myAccessRightDelegate);

            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(MemberListingStringId.OpenedPrintMemberListingWindow,
                myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Gives each selector the matching filter object from Criteria and loads the sort and
        /// show-criteria editors from it. Setting SelectedIndex may raise
        /// cbEditSortBy_SelectedIndexChanged, which rewrites SortBy with the same value and runs
        /// sortGrid while the grid still has no data.
        /// </summary>
        private void InitUserControls() {
            ucMemberSelector1.Initialize(this.myDBSetting, myCommand.Criteria.MemberFilter);
            ucRaceSelector1.Initialize(this.myDBSetting, myCommand.Criteria.RaceFilter);
            ucAreaSelector1.Initialize(this.myDBSetting, myCommand.Criteria.AreaCodeFilter);
            ucDebtorSelector1.Initialize(this.myDBSetting, myCommand.Criteria.DebtorFilter);
            ucMemberTypeSelector1.Initialize(this.myDBSetting, myCommand.Criteria.MemberTypeFilter);
            cbEditSortBy.EditValue = myCommand.Criteria.SortBy;
            chkEditShowCriteria.Checked = myCommand.Criteria.IsShowCriteria;
            ucDateOfBirthSelector1.Initialize(myCommand.Criteria.DOBFilter);
            ucDateSelector1.Initialize(myDBSetting, myCommand.Criteria.ExpiryDateFilter);
            // Selects the item whose index is the integer value of Criteria.SortBy, for example 1
            // picks the second enum string.
            cbEditSortBy.SelectedIndex = (int)myCommand.Criteria.SortBy;
        }

        /// <summary>
        /// Registers field names with a format type ("Date", "DateTime", "MemberPoint"), then
        /// InitControls applies those formats to the form's controls.
        /// </summary>
        private void InitializeFormControl() {
            FormControlUtil formsCtlUtil = new FormControlUtil(this.myDBSetting, false);
            formsCtlUtil.AddField("DOB", "Date");
            formsCtlUtil.AddField("OpeningPoints", "MemberPoint");
            formsCtlUtil.AddField("RegisterDate", "Date");
            formsCtlUtil.AddField("ExpiryDate", "Date");
            formsCtlUtil.AddField("CreatedTime", "DateTime");
            formsCtlUtil.AddField("LastModified", "DateTime");
            formsCtlUtil.InitControls(this);
        }

        private void RefreshDesignReport() {
            // Only the TOOLS_RPT_SHOW right decides whether the design item is shown.
            bool visible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(visible);
        }

        /// <summary>
        /// The option dialog works on the command's ReportOption, which is saved each time the
        /// dialog returns.
        /// </summary>
        private void barBtnReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            FormBasicReportOption.ShowReportOption(myCommand.ReportOption);
            myCommand.SaveReportOption();
        }

        /// <summary>
        /// Copies the editors into Criteria, runs the query, binds the result, fills the criteria
        /// tab and logs the readable criteria. On an exception only its message is shown: the grid
        /// keeps its earlier data and the buttons stay as they were. The wait cursor is always
        /// restored in finally.
        /// </summary>
        private void sbtnInquiry_Click(object sender, System.EventArgs e) {
            Cursor oldCursor = Cursor.Current;
            try {
                Cursor.Current = Cursors.WaitCursor;
                myCommand.Criteria.SortBy = (MemberSorting)cbEditSortBy.SelectedIndex;
                myCommand.Criteria.IsShowCriteria = chkEditShowCriteria.Checked;
                myCommand.InquiryMember();
                // Only the "Master" table of the result set is bound to the grid.
                gridCtl.DataSource = myCommand.DataSetResult.Tables["Master"];
                memoEdit_Criteria.Lines = myCommand.Criteria.ReadableTextArray;
                barBtnDesignReport.Enabled = true;
                sbtnToggleOptions.Enabled = true;
                // Runs after binding so the view's column sort matches the combo for the new data.
                sortGrid();
                ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(MemberListingStringId.InquiredPrintMemberListing,
                myUserAuthentication.LoginUserID), memoEdit_Criteria.Text);
            } catch (Exception ex) {
                AppMessage.ShowMessage(ex.Message);
            }
            finally { Cursor.Current = oldCursor; }
        }

        /// <summary>
        /// Needs the GM_MEMBER_REPORT_PREVIEW right. The event args are passed on to PreviewReport,
        /// unlike in the print path.
        /// </summary>
        private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_MEMBER_REPORT_PREVIEW", this)) {
                return;
            }

            // A null DataSource means no inquiry has succeeded yet, so one is run first. If that
            // inquiry fails, its message is shown and the preview still runs.
            if (gridCtl.DataSource == null) {
                sbtnInquiry.PerformClick();
            }

            Cursor oldCursor = Cursor.Current;
            try {
                Cursor.Current = Cursors.WaitCursor;
                // The editors are copied again because they may have changed since the last
                // inquiry.
                this.myCommand.Criteria.SortBy = (MemberSorting)cbEditSortBy.SelectedIndex;
                this.myCommand.Criteria.IsShowCriteria = this.chkEditShowCriteria.Checked;
                this.myCommand.PreviewReport(e);
            } finally {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Same flow as previewButton_Preview but checks GM_MEMBER_REPORT_PRINT and calls
        /// PrintReport without the event args.
        /// </summary>
        private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_MEMBER_REPORT_PRINT", this)) {
                return;
            }

            if (gridCtl.DataSource == null) {
                sbtnInquiry.PerformClick();
            }

            Cursor oldCursor = Cursor.Current;
            try {
                Cursor.Current = Cursors.WaitCursor;
                this.myCommand.Criteria.SortBy = (MemberSorting)cbEditSortBy.SelectedIndex;
                this.myCommand.Criteria.IsShowCriteria = this.chkEditShowCriteria.Checked;
                this.myCommand.PrintReport();
            } finally {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// The label follows the new state: once the panel is shown the button offers to hide it,
        /// and the other way round.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, System.EventArgs e) {
            panelTop.Visible = !panelTop.Visible;
            if (panelTop.Visible) {
                sbtnToggleOptions.Text = Localizer.GetString(GeneralMaintStringId.HideOptions);
            } else {
                sbtnToggleOptions.Text = Localizer.GetString(GeneralMaintStringId.ShowOptions);
            }
        }

        private void sbtnClose_Click(object sender, System.EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Reachable only after an inquiry has enabled the item and only while the rights make it
        /// visible; it syncs the editors into Criteria before opening the designer.
        /// </summary>
        private void barBtnDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            Cursor oldCursor = Cursor.Current;
            try {
                Cursor.Current = Cursors.WaitCursor;
                this.myCommand.Criteria.SortBy = (MemberSorting)cbEditSortBy.SelectedIndex;
                this.myCommand.Criteria.IsShowCriteria = this.chkEditShowCriteria.Checked;
                this.myCommand.DesignReport();
            } finally {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Returns early when the editor holds an empty value. Otherwise it updates Criteria, the
        /// readable criteria lines and the grid sort at once, without a new inquiry.
        /// </summary>
        private void cbEditSortBy_SelectedIndexChanged(object sender, System.EventArgs e) {
            if ((cbEditSortBy.EditValue).ToString() == "")
                return;
            myCommand.Criteria.SortBy = (MemberSorting)cbEditSortBy.SelectedIndex;
            memoEdit_Criteria.Lines = myCommand.Criteria.ReadableTextArray;
            sortGrid();
        }


        /// <summary>
        /// Maps the combo index onto grid columns found by field name. Index 0 sorts ascending by
        /// MemberNo and clears Name, and index 1 does the reverse; any other index leaves the
        /// current sort untouched.
        /// </summary>
        private void sortGrid()
        {
            if (cbEditSortBy.SelectedIndex == 0)
            {
                gvMember.Columns["MemberNo"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                gvMember.Columns["Name"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else if (cbEditSortBy.SelectedIndex == 1)
            {
                gvMember.Columns["MemberNo"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                gvMember.Columns["Name"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

        /// <summary>
        /// Shortcuts are F9 inquiry, F8 preview, F7 print and F6 toggle options. Each fires only
        /// while its button is enabled, and they reach the form because InitializeComponent sets
        /// KeyPreview.
        /// </summary>
        private void FormMemberListingReport_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == Keys.F9) {
                if (sbtnInquiry.Enabled) {
                    sbtnInquiry.PerformClick();
                }
            } else if (e.KeyCode == Keys.F8) {
                if (previewButton.Enabled) {
                    previewButton.PerformClick();
                }
            } else if (e.KeyCode == Keys.F7) {
                if (printButton.Enabled) {
                    printButton.PerformClick();
                }
            } else if (e.KeyCode == Keys.F6) {
                if (sbtnToggleOptions.Enabled) {
                    sbtnToggleOptions.PerformClick();
                }
            }
        }

        private void FormMemberListingReport_FormClosed(object sender, FormClosedEventArgs e) {
            if (myCommand != null) {
                // Any failure while saving settings is swallowed so closing still completes.
                try{myCommand.SaveSetting();}catch{}
                myCommand = null;
            }
        }

        protected override void Dispose( bool disposing )
        {
            // Runs whether or not disposing is true, and fetches the authentication object again
            // through GetOrCreate with the same DBSetting rather than using myUserAuthentication.
            if (myAccessRightDelegate != null) {
                UserAuthentication.GetOrCreate(myDBSetting).AccessRight.RemoveListener(myAccessRightDelegate);
            }
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the layout from resources and wires the events. The Individual column displays
        /// "T" and "F" values as a check box, the grid is read-only, sbtnClose is the CancelButton
        /// so Esc closes the form, and the criteria memo is read-only.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMemberListingReport));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnReportOption = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelMiddle = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.panelTop = new DevExpress.XtraEditors.PanelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.label2 = new System.Windows.Forms.Label();
            this.cbEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkEditShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.ucDateSelector1 = new CYDETOR.TelroNex.FilterUI.UCDateSelector();
            this.label8 = new System.Windows.Forms.Label();
            this.ucDateOfBirthSelector1 = new CYDETOR.TelroNex.FilterUI.POSFilterUI.UCDateOfBirthSelector();
            this.label7 = new System.Windows.Forms.Label();
            this.ucMemberTypeSelector1 = new CYDETOR.TelroNex.FilterUI.POSFilterUI.UCMemberTypeSelector();
            this.ucRaceSelector1 = new CYDETOR.TelroNex.FilterUI.POSFilterUI.UCRaceSelector();
            this.ucMemberSelector1 = new CYDETOR.TelroNex.FilterUI.POSFilterUI.UCMemberSelector();
            this.ucDebtorSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gridCtl = new DevExpress.XtraGrid.GridControl();
            this.gvMember = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colMemberNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMemberType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPostCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIndividual = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colRace = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGender = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDOB = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDepartment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMobilePhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDirectPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDirectFax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIMAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOpeningPoints = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit_Criteria = new DevExpress.XtraEditors.MemoEdit();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).BeginInit();
            this.panelMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCtl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMember)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).BeginInit();
            this.SuspendLayout();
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
            this.barBtnDesignReport,
            this.barBtnReportOption});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 3";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReportOption, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 1;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignReport_ItemClick);
            // 
            // barBtnReportOption
            // 
            resources.ApplyResources(this.barBtnReportOption, "barBtnReportOption");
            this.barBtnReportOption.Id = 2;
            this.barBtnReportOption.Name = "barBtnReportOption";
            this.barBtnReportOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnReportOption_ItemClick);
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
            // panelMiddle
            // 
            this.panelMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMiddle.Controls.Add(this.printButton);
            this.panelMiddle.Controls.Add(this.previewButton);
            this.panelMiddle.Controls.Add(this.sbtnClose);
            this.panelMiddle.Controls.Add(this.sbtnToggleOptions);
            this.panelMiddle.Controls.Add(this.sbtnInquiry);
            resources.ApplyResources(this.panelMiddle, "panelMiddle");
            this.panelMiddle.Name = "panelMiddle";
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.ReportType = "";
            this.printButton.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.ReportType = "";
            this.previewButton.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // panelTop
            // 
            this.panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTop.Controls.Add(this.groupControl2);
            this.panelTop.Controls.Add(this.groupControl1);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // groupControl2
            // 
            this.groupControl2.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("groupControl2.AppearanceCaption.Font")));
            this.groupControl2.AppearanceCaption.Options.UseFont = true;
            this.groupControl2.Controls.Add(this.label2);
            this.groupControl2.Controls.Add(this.cbEditSortBy);
            this.groupControl2.Controls.Add(this.chkEditShowCriteria);
            resources.ApplyResources(this.groupControl2, "groupControl2");
            this.groupControl2.Name = "groupControl2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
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
            // chkEditShowCriteria
            // 
            resources.ApplyResources(this.chkEditShowCriteria, "chkEditShowCriteria");
            this.chkEditShowCriteria.Name = "chkEditShowCriteria";
            this.chkEditShowCriteria.Properties.Caption = resources.GetString("chkEditShowCriteria.Properties.Caption");
            // 
            // groupControl1
            // 
            this.groupControl1.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("groupControl1.AppearanceCaption.Font")));
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.ucDateSelector1);
            this.groupControl1.Controls.Add(this.label8);
            this.groupControl1.Controls.Add(this.ucDateOfBirthSelector1);
            this.groupControl1.Controls.Add(this.label7);
            this.groupControl1.Controls.Add(this.ucMemberTypeSelector1);
            this.groupControl1.Controls.Add(this.ucRaceSelector1);
            this.groupControl1.Controls.Add(this.ucMemberSelector1);
            this.groupControl1.Controls.Add(this.ucDebtorSelector1);
            this.groupControl1.Controls.Add(this.label6);
            this.groupControl1.Controls.Add(this.label5);
            this.groupControl1.Controls.Add(this.label4);
            this.groupControl1.Controls.Add(this.ucAreaSelector1);
            this.groupControl1.Controls.Add(this.label3);
            this.groupControl1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // ucDateSelector1
            // 
            resources.ApplyResources(this.ucDateSelector1, "ucDateSelector1");
            this.ucDateSelector1.Name = "ucDateSelector1";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // ucDateOfBirthSelector1
            // 
            resources.ApplyResources(this.ucDateOfBirthSelector1, "ucDateOfBirthSelector1");
            this.ucDateOfBirthSelector1.Name = "ucDateOfBirthSelector1";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // ucMemberTypeSelector1
            // 
            resources.ApplyResources(this.ucMemberTypeSelector1, "ucMemberTypeSelector1");
            this.ucMemberTypeSelector1.Name = "ucMemberTypeSelector1";
            // 
            // ucRaceSelector1
            // 
            resources.ApplyResources(this.ucRaceSelector1, "ucRaceSelector1");
            this.ucRaceSelector1.Name = "ucRaceSelector1";
            // 
            // ucMemberSelector1
            // 
            resources.ApplyResources(this.ucMemberSelector1, "ucMemberSelector1");
            this.ucMemberSelector1.Name = "ucMemberSelector1";
            // 
            // ucDebtorSelector1
            // 
            resources.ApplyResources(this.ucDebtorSelector1, "ucDebtorSelector1");
            this.ucDebtorSelector1.Name = "ucDebtorSelector1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gridCtl);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // gridCtl
            // 
            resources.ApplyResources(this.gridCtl, "gridCtl");
            this.gridCtl.MainView = this.gvMember;
            this.gridCtl.Name = "gridCtl";
            this.gridCtl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridCtl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMember});
            // 
            // gvMember
            // 
            this.gvMember.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvMember.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gvMember.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvMember.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvMember.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvMember.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.DetailTip.BackColor")));
            this.gvMember.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.DetailTip.ForeColor")));
            this.gvMember.Appearance.DetailTip.Options.UseBackColor = true;
            this.gvMember.Appearance.DetailTip.Options.UseForeColor = true;
            this.gvMember.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.Empty.BackColor")));
            this.gvMember.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.Empty.ForeColor")));
            this.gvMember.Appearance.Empty.Options.UseBackColor = true;
            this.gvMember.Appearance.Empty.Options.UseForeColor = true;
            this.gvMember.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.EvenRow.BackColor")));
            this.gvMember.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMember.Appearance.EvenRow.GradientMode")));
            this.gvMember.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvMember.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.FilterCloseButton.BackColor")));
            this.gvMember.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.FilterCloseButton.BackColor2")));
            this.gvMember.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.FilterCloseButton.BorderColor")));
            this.gvMember.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.FilterCloseButton.ForeColor")));
            this.gvMember.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMember.Appearance.FilterCloseButton.GradientMode")));
            this.gvMember.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvMember.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvMember.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvMember.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.FilterPanel.BackColor")));
            this.gvMember.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.FilterPanel.BackColor2")));
            this.gvMember.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.FilterPanel.ForeColor")));
            this.gvMember.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvMember.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvMember.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.FixedLine.BackColor")));
            this.gvMember.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.FixedLine.ForeColor")));
            this.gvMember.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvMember.Appearance.FixedLine.Options.UseForeColor = true;
            this.gvMember.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.FocusedCell.BackColor")));
            this.gvMember.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.FocusedCell.ForeColor")));
            this.gvMember.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvMember.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvMember.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.FocusedRow.BackColor")));
            this.gvMember.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.FocusedRow.BackColor2")));
            this.gvMember.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.FocusedRow.ForeColor")));
            this.gvMember.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvMember.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvMember.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.FooterPanel.BackColor")));
            this.gvMember.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.FooterPanel.BackColor2")));
            this.gvMember.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.FooterPanel.BorderColor")));
            this.gvMember.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.FooterPanel.ForeColor")));
            this.gvMember.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMember.Appearance.FooterPanel.GradientMode")));
            this.gvMember.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvMember.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvMember.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvMember.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.GroupButton.BackColor")));
            this.gvMember.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.GroupButton.BorderColor")));
            this.gvMember.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.GroupButton.ForeColor")));
            this.gvMember.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvMember.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvMember.Appearance.GroupButton.Options.UseForeColor = true;
            this.gvMember.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.GroupFooter.BackColor")));
            this.gvMember.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.GroupFooter.BackColor2")));
            this.gvMember.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.GroupFooter.BorderColor")));
            this.gvMember.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.GroupFooter.ForeColor")));
            this.gvMember.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMember.Appearance.GroupFooter.GradientMode")));
            this.gvMember.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvMember.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvMember.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvMember.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.GroupPanel.BackColor")));
            this.gvMember.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.GroupPanel.BackColor2")));
            this.gvMember.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvMember.Appearance.GroupPanel.Font")));
            this.gvMember.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.GroupPanel.ForeColor")));
            this.gvMember.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMember.Appearance.GroupPanel.GradientMode")));
            this.gvMember.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvMember.Appearance.GroupPanel.Options.UseFont = true;
            this.gvMember.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvMember.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.GroupRow.BackColor")));
            this.gvMember.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.GroupRow.BackColor2")));
            this.gvMember.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.GroupRow.ForeColor")));
            this.gvMember.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvMember.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvMember.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.HeaderPanel.BackColor")));
            this.gvMember.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.HeaderPanel.BackColor2")));
            this.gvMember.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.HeaderPanel.BorderColor")));
            this.gvMember.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvMember.Appearance.HeaderPanel.Font")));
            this.gvMember.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.HeaderPanel.ForeColor")));
            this.gvMember.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMember.Appearance.HeaderPanel.GradientMode")));
            this.gvMember.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvMember.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvMember.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvMember.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvMember.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.HideSelectionRow.BackColor")));
            this.gvMember.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.HideSelectionRow.ForeColor")));
            this.gvMember.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvMember.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvMember.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.HorzLine.BackColor")));
            this.gvMember.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.HorzLine.ForeColor")));
            this.gvMember.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvMember.Appearance.HorzLine.Options.UseForeColor = true;
            this.gvMember.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.OddRow.BackColor")));
            this.gvMember.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.OddRow.ForeColor")));
            this.gvMember.Appearance.OddRow.Options.UseBackColor = true;
            this.gvMember.Appearance.OddRow.Options.UseForeColor = true;
            this.gvMember.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.Preview.BackColor")));
            this.gvMember.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.Preview.BackColor2")));
            this.gvMember.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvMember.Appearance.Preview.Font")));
            this.gvMember.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.Preview.ForeColor")));
            this.gvMember.Appearance.Preview.Options.UseBackColor = true;
            this.gvMember.Appearance.Preview.Options.UseFont = true;
            this.gvMember.Appearance.Preview.Options.UseForeColor = true;
            this.gvMember.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.Row.BackColor")));
            this.gvMember.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.Row.ForeColor")));
            this.gvMember.Appearance.Row.Options.UseBackColor = true;
            this.gvMember.Appearance.Row.Options.UseForeColor = true;
            this.gvMember.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.RowSeparator.BackColor")));
            this.gvMember.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.RowSeparator.ForeColor")));
            this.gvMember.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvMember.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gvMember.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.SelectedRow.BackColor")));
            this.gvMember.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.SelectedRow.ForeColor")));
            this.gvMember.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvMember.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvMember.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.VertLine.BackColor")));
            this.gvMember.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMember.Appearance.VertLine.ForeColor")));
            this.gvMember.Appearance.VertLine.Options.UseBackColor = true;
            this.gvMember.Appearance.VertLine.Options.UseForeColor = true;
            this.gvMember.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMemberNo,
            this.colMemberType,
            this.colID,
            this.colName,
            this.colAddress1,
            this.colAddress2,
            this.colAddress3,
            this.colAddress4,
            this.colPostCode,
            this.colAreaCode,
            this.colIndividual,
            this.colRace,
            this.colGender,
            this.colDOB,
            this.colDebtorCode,
            this.colCompanyName,
            this.colDepartment,
            this.colTitle,
            this.colMobilePhone,
            this.colDirectPhone,
            this.colDirectFax,
            this.colEmailAddress,
            this.colIMAddress,
            this.colOpeningPoints,
            this.colExpiryDate,
            this.colRegisterDate});
            this.gvMember.GridControl = this.gridCtl;
            this.gvMember.Name = "gvMember";
            this.gvMember.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMember.OptionsBehavior.Editable = false;
            this.gvMember.OptionsView.EnableAppearanceEvenRow = true;
            this.gvMember.OptionsView.EnableAppearanceOddRow = true;
            // 
            // colMemberNo
            // 
            resources.ApplyResources(this.colMemberNo, "colMemberNo");
            this.colMemberNo.FieldName = "MemberNo";
            this.colMemberNo.Name = "colMemberNo";
            // 
            // colMemberType
            // 
            resources.ApplyResources(this.colMemberType, "colMemberType");
            this.colMemberType.FieldName = "MemberType";
            this.colMemberType.Name = "colMemberType";
            // 
            // colID
            // 
            resources.ApplyResources(this.colID, "colID");
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            // 
            // colAddress1
            // 
            resources.ApplyResources(this.colAddress1, "colAddress1");
            this.colAddress1.FieldName = "Address1";
            this.colAddress1.Name = "colAddress1";
            // 
            // colAddress2
            // 
            resources.ApplyResources(this.colAddress2, "colAddress2");
            this.colAddress2.FieldName = "Address2";
            this.colAddress2.Name = "colAddress2";
            // 
            // colAddress3
            // 
            resources.ApplyResources(this.colAddress3, "colAddress3");
            this.colAddress3.FieldName = "Address3";
            this.colAddress3.Name = "colAddress3";
            // 
            // colAddress4
            // 
            resources.ApplyResources(this.colAddress4, "colAddress4");
            this.colAddress4.FieldName = "Address4";
            this.colAddress4.Name = "colAddress4";
            // 
            // colPostCode
            // 
            resources.ApplyResources(this.colPostCode, "colPostCode");
            this.colPostCode.FieldName = "PostCode";
            this.colPostCode.Name = "colPostCode";
            // 
            // colAreaCode
            // 
            resources.ApplyResources(this.colAreaCode, "colAreaCode");
            this.colAreaCode.FieldName = "AreaCode";
            this.colAreaCode.Name = "colAreaCode";
            // 
            // colIndividual
            // 
            resources.ApplyResources(this.colIndividual, "colIndividual");
            this.colIndividual.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIndividual.FieldName = "Individual";
            this.colIndividual.Name = "colIndividual";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colRace
            // 
            resources.ApplyResources(this.colRace, "colRace");
            this.colRace.FieldName = "Race";
            this.colRace.Name = "colRace";
            // 
            // colGender
            // 
            resources.ApplyResources(this.colGender, "colGender");
            this.colGender.FieldName = "Gender";
            this.colGender.Name = "colGender";
            // 
            // colDOB
            // 
            resources.ApplyResources(this.colDOB, "colDOB");
            this.colDOB.FieldName = "DOB";
            this.colDOB.Name = "colDOB";
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            // 
            // colDepartment
            // 
            resources.ApplyResources(this.colDepartment, "colDepartment");
            this.colDepartment.FieldName = "Department";
            this.colDepartment.Name = "colDepartment";
            // 
            // colTitle
            // 
            resources.ApplyResources(this.colTitle, "colTitle");
            this.colTitle.FieldName = "Title";
            this.colTitle.Name = "colTitle";
            // 
            // colMobilePhone
            // 
            resources.ApplyResources(this.colMobilePhone, "colMobilePhone");
            this.colMobilePhone.FieldName = "MobilePhone";
            this.colMobilePhone.Name = "colMobilePhone";
            // 
            // colDirectPhone
            // 
            resources.ApplyResources(this.colDirectPhone, "colDirectPhone");
            this.colDirectPhone.FieldName = "DirectPhone";
            this.colDirectPhone.Name = "colDirectPhone";
            // 
            // colDirectFax
            // 
            resources.ApplyResources(this.colDirectFax, "colDirectFax");
            this.colDirectFax.FieldName = "DirectFax";
            this.colDirectFax.Name = "colDirectFax";
            // 
            // colEmailAddress
            // 
            resources.ApplyResources(this.colEmailAddress, "colEmailAddress");
            this.colEmailAddress.FieldName = "EmailAddress";
            this.colEmailAddress.Name = "colEmailAddress";
            // 
            // colIMAddress
            // 
            resources.ApplyResources(this.colIMAddress, "colIMAddress");
            this.colIMAddress.FieldName = "IMAddress";
            this.colIMAddress.Name = "colIMAddress";
            // 
            // colOpeningPoints
            // 
            resources.ApplyResources(this.colOpeningPoints, "colOpeningPoints");
            this.colOpeningPoints.FieldName = "OpeningPoints";
            this.colOpeningPoints.Name = "colOpeningPoints";
            // 
            // colExpiryDate
            // 
            resources.ApplyResources(this.colExpiryDate, "colExpiryDate");
            this.colExpiryDate.FieldName = "ExpiryDate";
            this.colExpiryDate.Name = "colExpiryDate";
            // 
            // colRegisterDate
            // 
            resources.ApplyResources(this.colRegisterDate, "colRegisterDate");
            this.colRegisterDate.FieldName = "RegisterDate";
            this.colRegisterDate.Name = "colRegisterDate";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.memoEdit_Criteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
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
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormMemberListingReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.panelMiddle);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormMemberListingReport";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMemberListingReport_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMemberListingReport_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).EndInit();
            this.panelMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCtl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMember)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
