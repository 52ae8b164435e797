namespace TelroNex.Payroll.Migration
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode3 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode4 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode5 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode6 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvContributionSetting = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn82 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn83 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn84 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn85 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdCompanyProfile = new DevExpress.XtraGrid.GridControl();
            this.gvCompanyProfile = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn64 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn63 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn65 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn66 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn67 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn68 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn69 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn70 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn71 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn72 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn73 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn74 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn75 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn91 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn90 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn76 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn77 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn78 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn79 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn80 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn81 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn163 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPayrollItem = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn95 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn86 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn87 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn88 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn89 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn92 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn93 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn186 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn94 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdEmployee = new DevExpress.XtraGrid.GridControl();
            this.gvEmployee = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn41 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn43 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn51 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn44 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn45 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn46 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn47 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn48 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn49 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn50 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn52 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn53 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn54 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn55 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn56 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn57 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn58 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn59 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn60 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn61 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn62 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn172 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn187 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvLeaveGroupDTL = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn121 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn122 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn123 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn124 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn125 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdLeaveGroup = new DevExpress.XtraGrid.GridControl();
            this.gvLeaveGroup = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn117 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn118 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn119 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn120 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn171 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvLoanDTL = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn111 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn132 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn135 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn136 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn137 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdLoan = new DevExpress.XtraGrid.GridControl();
            this.gvLoan = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn138 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn139 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn140 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn141 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn142 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn143 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn144 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn177 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPRAllowance = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn180 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn181 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn197 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn182 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn183 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn184 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn185 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn188 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn189 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdPRTrans = new DevExpress.XtraGrid.GridControl();
            this.gvPRDeduction = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn190 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn191 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn192 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn193 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn194 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn195 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn196 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPRTrans = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn98 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn103 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn105 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn154 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn106 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn156 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn107 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn108 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn109 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn110 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn179 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn145 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn175 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.tabControlData = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageMasterData = new DevExpress.XtraTab.XtraTabPage();
            this.tabControlMasterData = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageCompanyProfile = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageDepartment = new DevExpress.XtraTab.XtraTabPage();
            this.grdDepartment = new DevExpress.XtraGrid.GridControl();
            this.gvDepartment = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn211 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn212 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn213 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn214 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn164 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageBank = new DevExpress.XtraTab.XtraTabPage();
            this.grdBank = new DevExpress.XtraGrid.GridControl();
            this.gvBank = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn166 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageEPF = new DevExpress.XtraTab.XtraTabPage();
            this.grdEPF = new DevExpress.XtraGrid.GridControl();
            this.gvEPF = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn26 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn25 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn24 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn23 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn167 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageAllowance = new DevExpress.XtraTab.XtraTabPage();
            this.grdAllowance = new DevExpress.XtraGrid.GridControl();
            this.gvAllowance = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn19 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn20 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn27 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn21 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn22 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn35 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn34 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn33 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn32 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn31 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn168 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageDeduction = new DevExpress.XtraTab.XtraTabPage();
            this.grdDeduction = new DevExpress.XtraGrid.GridControl();
            this.gvDeduction = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn28 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn29 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn42 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn30 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn36 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn37 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn38 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn39 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn40 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn169 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageLeaveType = new DevExpress.XtraTab.XtraTabPage();
            this.grdLeaveType = new DevExpress.XtraGrid.GridControl();
            this.gvLeaveType = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn112 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn113 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn114 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn115 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn116 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn170 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView12 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageLeaveGroup = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageEmployee = new DevExpress.XtraTab.XtraTabPage();
            this.sbtnUncheckAllMasterData = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAllMasterData = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnMigrateMasterData = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.tabPageTransaction = new DevExpress.XtraTab.XtraTabPage();
            this.tabControlTransaction = new DevExpress.XtraTab.XtraTabControl();
            this.tabPagePRTrans = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageLeaveTrans = new DevExpress.XtraTab.XtraTabPage();
            this.grdLeaveTrans = new DevExpress.XtraGrid.GridControl();
            this.gvLeaveTrans = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn126 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn127 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn129 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn131 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn130 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn133 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn134 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repoNote = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.gridColumn178 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView13 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPagePreviousPRTrans = new DevExpress.XtraTab.XtraTabPage();
            this.grdPreviousPRTrans = new DevExpress.XtraGrid.GridControl();
            this.gvPreviousPRTrans = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn104 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn128 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn146 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn150 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn147 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn155 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn151 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn152 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn153 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn148 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn149 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn176 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView11 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageLoan = new DevExpress.XtraTab.XtraTabPage();
            this.sbtnUncheckAllTransaction = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAllTransaction = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnMigrateTransaction = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.tabPageOthers = new DevExpress.XtraTab.XtraTabPage();
            this.tabControlOthers = new DevExpress.XtraTab.XtraTabControl();
            this.tabPagePCBReceipt = new DevExpress.XtraTab.XtraTabPage();
            this.grdPCBReceipt = new DevExpress.XtraGrid.GridControl();
            this.gvPCBReceipt = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn96 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn97 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn99 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn100 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn101 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn102 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn173 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView9 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageCP38Receipt = new DevExpress.XtraTab.XtraTabPage();
            this.grdCP38Receipt = new DevExpress.XtraGrid.GridControl();
            this.gvCP38Receipt = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn157 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn158 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn159 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn160 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn161 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn162 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn174 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView14 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.sbtnUncheckAllOthers = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAllOthers = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnMigrateOthers = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.memoLog = new DevExpress.XtraEditors.MemoEdit();
            this.groupCompanyInfo = new DevExpress.XtraEditors.GroupControl();
            this.txtToCompanyName = new DevExpress.XtraEditors.TextEdit();
            this.txtToRegNo = new DevExpress.XtraEditors.TextEdit();
            this.txtFromCompanyName = new DevExpress.XtraEditors.TextEdit();
            this.txtFromRegNo = new DevExpress.XtraEditors.TextEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupAspNetUser = new DevExpress.XtraEditors.GroupControl();
            this.cbbPayrollYear = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.progressPanelWaiting = new DevExpress.XtraWaitForm.ProgressPanel();
            this.cbbServer = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtAPIKey = new DevExpress.XtraEditors.TextEdit();
            this.sbtnEmailAddressKeyup = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnMigrateAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCompareData = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnLogin = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.lkpCompanyList = new DevExpress.XtraEditors.LookUpEdit();
            this.groupLocalPath = new DevExpress.XtraEditors.GroupControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtDatabasePath = new DevExpress.XtraEditors.TextEdit();
            this.sbtnBrowseDatabase = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnGetCompanyList = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.gridView8 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gvContributionSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdCompanyProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCompanyProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPayrollItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdEmployee)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvEmployee)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLeaveGroupDTL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLeaveGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLeaveGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLoanDTL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLoan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLoan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPRAllowance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPRTrans)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPRDeduction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPRTrans)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlData)).BeginInit();
            this.tabControlData.SuspendLayout();
            this.tabPageMasterData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMasterData)).BeginInit();
            this.tabControlMasterData.SuspendLayout();
            this.tabPageCompanyProfile.SuspendLayout();
            this.tabPageDepartment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDepartment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDepartment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            this.tabPageBank.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            this.tabPageEPF.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdEPF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvEPF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            this.tabPageAllowance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAllowance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAllowance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.tabPageDeduction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDeduction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDeduction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.tabPageLeaveType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLeaveType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLeaveType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView12)).BeginInit();
            this.tabPageLeaveGroup.SuspendLayout();
            this.tabPageEmployee.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.tabPageTransaction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlTransaction)).BeginInit();
            this.tabControlTransaction.SuspendLayout();
            this.tabPagePRTrans.SuspendLayout();
            this.tabPageLeaveTrans.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLeaveTrans)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLeaveTrans)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView13)).BeginInit();
            this.tabPagePreviousPRTrans.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPreviousPRTrans)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPreviousPRTrans)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView11)).BeginInit();
            this.tabPageLoan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.tabPageOthers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlOthers)).BeginInit();
            this.tabControlOthers.SuspendLayout();
            this.tabPagePCBReceipt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPCBReceipt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPCBReceipt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).BeginInit();
            this.tabPageCP38Receipt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCP38Receipt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCP38Receipt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCompanyInfo)).BeginInit();
            this.groupCompanyInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtToCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtToRegNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFromCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFromRegNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupAspNetUser)).BeginInit();
            this.groupAspNetUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbPayrollYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAPIKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpCompanyList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLocalPath)).BeginInit();
            this.groupLocalPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabasePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).BeginInit();
            this.SuspendLayout();
            // 
            // gvContributionSetting
            // 
            this.gvContributionSetting.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvContributionSetting.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn82,
            this.gridColumn83,
            this.gridColumn84,
            this.gridColumn85});
            this.gvContributionSetting.GridControl = this.grdCompanyProfile;
            this.gvContributionSetting.Name = "gvContributionSetting";
            this.gvContributionSetting.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvContributionSetting.OptionsView.ColumnAutoWidth = false;
            this.gvContributionSetting.OptionsView.ShowGroupPanel = false;
            this.gvContributionSetting.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn82, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvContributionSetting.ViewCaption = "Contribution Setting";
            // 
            // gridColumn82
            // 
            this.gridColumn82.Caption = "Description";
            this.gridColumn82.FieldName = "Description";
            this.gridColumn82.Name = "gridColumn82";
            this.gridColumn82.OptionsColumn.AllowEdit = false;
            this.gridColumn82.OptionsColumn.ReadOnly = true;
            this.gridColumn82.Visible = true;
            this.gridColumn82.VisibleIndex = 0;
            this.gridColumn82.Width = 245;
            // 
            // gridColumn83
            // 
            this.gridColumn83.Caption = "Pay EPF";
            this.gridColumn83.FieldName = "EPF";
            this.gridColumn83.Name = "gridColumn83";
            this.gridColumn83.OptionsColumn.AllowEdit = false;
            this.gridColumn83.OptionsColumn.ReadOnly = true;
            this.gridColumn83.Visible = true;
            this.gridColumn83.VisibleIndex = 1;
            this.gridColumn83.Width = 96;
            // 
            // gridColumn84
            // 
            this.gridColumn84.Caption = "Pay SOSCO";
            this.gridColumn84.FieldName = "SOCSO";
            this.gridColumn84.Name = "gridColumn84";
            this.gridColumn84.OptionsColumn.AllowEdit = false;
            this.gridColumn84.OptionsColumn.ReadOnly = true;
            this.gridColumn84.Visible = true;
            this.gridColumn84.VisibleIndex = 2;
            this.gridColumn84.Width = 97;
            // 
            // gridColumn85
            // 
            this.gridColumn85.Caption = "Pay Tax";
            this.gridColumn85.FieldName = "Tax";
            this.gridColumn85.Name = "gridColumn85";
            this.gridColumn85.OptionsColumn.AllowEdit = false;
            this.gridColumn85.OptionsColumn.ReadOnly = true;
            this.gridColumn85.Visible = true;
            this.gridColumn85.VisibleIndex = 3;
            this.gridColumn85.Width = 131;
            // 
            // grdCompanyProfile
            // 
            this.grdCompanyProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdCompanyProfile.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdCompanyProfile.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdCompanyProfile.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdCompanyProfile.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdCompanyProfile.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvContributionSetting;
            gridLevelNode1.RelationName = "CompanyProfileContributionSettingRelation";
            this.grdCompanyProfile.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.grdCompanyProfile.Location = new System.Drawing.Point(0, 0);
            this.grdCompanyProfile.MainView = this.gvCompanyProfile;
            this.grdCompanyProfile.Name = "grdCompanyProfile";
            this.grdCompanyProfile.Size = new System.Drawing.Size(1096, 201);
            this.grdCompanyProfile.TabIndex = 26;
            this.grdCompanyProfile.Tag = "";
            this.grdCompanyProfile.UseEmbeddedNavigator = true;
            this.grdCompanyProfile.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvCompanyProfile,
            this.gvContributionSetting});
            // 
            // gvCompanyProfile
            // 
            this.gvCompanyProfile.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvCompanyProfile.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn7,
            this.gridColumn8,
            this.gridColumn64,
            this.gridColumn63,
            this.gridColumn65,
            this.gridColumn66,
            this.gridColumn67,
            this.gridColumn68,
            this.gridColumn69,
            this.gridColumn70,
            this.gridColumn71,
            this.gridColumn72,
            this.gridColumn73,
            this.gridColumn74,
            this.gridColumn75,
            this.gridColumn91,
            this.gridColumn90,
            this.gridColumn76,
            this.gridColumn77,
            this.gridColumn78,
            this.gridColumn79,
            this.gridColumn80,
            this.gridColumn81,
            this.gridColumn163});
            this.gvCompanyProfile.GridControl = this.grdCompanyProfile;
            this.gvCompanyProfile.Name = "gvCompanyProfile";
            this.gvCompanyProfile.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvCompanyProfile.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn7
            // 
            this.gridColumn7.FieldName = "SELECT";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.OptionsColumn.ShowCaption = false;
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 0;
            this.gridColumn7.Width = 92;
            // 
            // gridColumn8
            // 
            this.gridColumn8.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridColumn8.AppearanceCell.Options.UseBackColor = true;
            this.gridColumn8.Caption = "Status";
            this.gridColumn8.FieldName = "ADDUPDATE";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.OptionsColumn.AllowEdit = false;
            this.gridColumn8.OptionsColumn.ReadOnly = true;
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 1;
            this.gridColumn8.Width = 79;
            // 
            // gridColumn64
            // 
            this.gridColumn64.Caption = "Registration No";
            this.gridColumn64.FieldName = "REGNO";
            this.gridColumn64.Name = "gridColumn64";
            this.gridColumn64.OptionsColumn.AllowEdit = false;
            this.gridColumn64.OptionsColumn.ReadOnly = true;
            this.gridColumn64.Visible = true;
            this.gridColumn64.VisibleIndex = 2;
            this.gridColumn64.Width = 123;
            // 
            // gridColumn63
            // 
            this.gridColumn63.Caption = "Company Name";
            this.gridColumn63.FieldName = "COMPANYNAME";
            this.gridColumn63.Name = "gridColumn63";
            this.gridColumn63.OptionsColumn.AllowEdit = false;
            this.gridColumn63.OptionsColumn.ReadOnly = true;
            this.gridColumn63.Visible = true;
            this.gridColumn63.VisibleIndex = 3;
            this.gridColumn63.Width = 113;
            // 
            // gridColumn65
            // 
            this.gridColumn65.Caption = "Short Name";
            this.gridColumn65.FieldName = "SHORTNAME";
            this.gridColumn65.Name = "gridColumn65";
            this.gridColumn65.OptionsColumn.AllowEdit = false;
            this.gridColumn65.OptionsColumn.ReadOnly = true;
            this.gridColumn65.Visible = true;
            this.gridColumn65.VisibleIndex = 4;
            this.gridColumn65.Width = 42;
            // 
            // gridColumn66
            // 
            this.gridColumn66.Caption = "Remark";
            this.gridColumn66.FieldName = "REMARK";
            this.gridColumn66.Name = "gridColumn66";
            this.gridColumn66.OptionsColumn.AllowEdit = false;
            this.gridColumn66.OptionsColumn.ReadOnly = true;
            this.gridColumn66.Visible = true;
            this.gridColumn66.VisibleIndex = 5;
            this.gridColumn66.Width = 42;
            // 
            // gridColumn67
            // 
            this.gridColumn67.Caption = "Address 1";
            this.gridColumn67.FieldName = "ADDRESS1";
            this.gridColumn67.Name = "gridColumn67";
            this.gridColumn67.OptionsColumn.AllowEdit = false;
            this.gridColumn67.OptionsColumn.ReadOnly = true;
            this.gridColumn67.Visible = true;
            this.gridColumn67.VisibleIndex = 6;
            this.gridColumn67.Width = 42;
            // 
            // gridColumn68
            // 
            this.gridColumn68.Caption = "Address 2";
            this.gridColumn68.FieldName = "ADDRESS2";
            this.gridColumn68.Name = "gridColumn68";
            this.gridColumn68.OptionsColumn.AllowEdit = false;
            this.gridColumn68.OptionsColumn.ReadOnly = true;
            this.gridColumn68.Visible = true;
            this.gridColumn68.VisibleIndex = 7;
            this.gridColumn68.Width = 42;
            // 
            // gridColumn69
            // 
            this.gridColumn69.Caption = "Address 3";
            this.gridColumn69.FieldName = "ADDRESS3";
            this.gridColumn69.Name = "gridColumn69";
            this.gridColumn69.OptionsColumn.AllowEdit = false;
            this.gridColumn69.OptionsColumn.ReadOnly = true;
            this.gridColumn69.Visible = true;
            this.gridColumn69.VisibleIndex = 8;
            this.gridColumn69.Width = 42;
            // 
            // gridColumn70
            // 
            this.gridColumn70.Caption = "Address 4";
            this.gridColumn70.FieldName = "ADDRESS4";
            this.gridColumn70.Name = "gridColumn70";
            this.gridColumn70.OptionsColumn.AllowEdit = false;
            this.gridColumn70.OptionsColumn.ReadOnly = true;
            this.gridColumn70.Visible = true;
            this.gridColumn70.VisibleIndex = 9;
            this.gridColumn70.Width = 42;
            // 
            // gridColumn71
            // 
            this.gridColumn71.Caption = "Nature Of Business";
            this.gridColumn71.FieldName = "BIZNATURE";
            this.gridColumn71.Name = "gridColumn71";
            this.gridColumn71.OptionsColumn.AllowEdit = false;
            this.gridColumn71.OptionsColumn.ReadOnly = true;
            this.gridColumn71.Visible = true;
            this.gridColumn71.VisibleIndex = 10;
            this.gridColumn71.Width = 42;
            // 
            // gridColumn72
            // 
            this.gridColumn72.Caption = "Phone 1";
            this.gridColumn72.FieldName = "PHONE1";
            this.gridColumn72.Name = "gridColumn72";
            this.gridColumn72.OptionsColumn.AllowEdit = false;
            this.gridColumn72.OptionsColumn.ReadOnly = true;
            this.gridColumn72.Visible = true;
            this.gridColumn72.VisibleIndex = 11;
            this.gridColumn72.Width = 42;
            // 
            // gridColumn73
            // 
            this.gridColumn73.Caption = "Phone 2";
            this.gridColumn73.FieldName = "PHONE2";
            this.gridColumn73.Name = "gridColumn73";
            this.gridColumn73.OptionsColumn.AllowEdit = false;
            this.gridColumn73.OptionsColumn.ReadOnly = true;
            this.gridColumn73.Visible = true;
            this.gridColumn73.VisibleIndex = 12;
            this.gridColumn73.Width = 42;
            // 
            // gridColumn74
            // 
            this.gridColumn74.Caption = "Fax";
            this.gridColumn74.FieldName = "FAX1";
            this.gridColumn74.Name = "gridColumn74";
            this.gridColumn74.OptionsColumn.AllowEdit = false;
            this.gridColumn74.OptionsColumn.ReadOnly = true;
            this.gridColumn74.Visible = true;
            this.gridColumn74.VisibleIndex = 13;
            this.gridColumn74.Width = 42;
            // 
            // gridColumn75
            // 
            this.gridColumn75.Caption = "EPF No";
            this.gridColumn75.FieldName = "EPFNO";
            this.gridColumn75.Name = "gridColumn75";
            this.gridColumn75.OptionsColumn.AllowEdit = false;
            this.gridColumn75.OptionsColumn.ReadOnly = true;
            this.gridColumn75.Visible = true;
            this.gridColumn75.VisibleIndex = 14;
            this.gridColumn75.Width = 42;
            // 
            // gridColumn91
            // 
            this.gridColumn91.Caption = "SOCSO No";
            this.gridColumn91.FieldName = "SOCSONO";
            this.gridColumn91.Name = "gridColumn91";
            this.gridColumn91.OptionsColumn.AllowEdit = false;
            this.gridColumn91.OptionsColumn.ReadOnly = true;
            this.gridColumn91.Visible = true;
            this.gridColumn91.VisibleIndex = 15;
            this.gridColumn91.Width = 42;
            // 
            // gridColumn90
            // 
            this.gridColumn90.Caption = "Tax No";
            this.gridColumn90.FieldName = "TAXNO";
            this.gridColumn90.Name = "gridColumn90";
            this.gridColumn90.OptionsColumn.AllowEdit = false;
            this.gridColumn90.OptionsColumn.ReadOnly = true;
            this.gridColumn90.Visible = true;
            this.gridColumn90.VisibleIndex = 16;
            this.gridColumn90.Width = 42;
            // 
            // gridColumn76
            // 
            this.gridColumn76.Caption = "Currency Code";
            this.gridColumn76.FieldName = "CURRENCYCODE";
            this.gridColumn76.Name = "gridColumn76";
            this.gridColumn76.OptionsColumn.AllowEdit = false;
            this.gridColumn76.OptionsColumn.ReadOnly = true;
            this.gridColumn76.Visible = true;
            this.gridColumn76.VisibleIndex = 17;
            this.gridColumn76.Width = 42;
            // 
            // gridColumn77
            // 
            this.gridColumn77.Caption = "Contact Person";
            this.gridColumn77.FieldName = "CONTACTPERSON";
            this.gridColumn77.Name = "gridColumn77";
            this.gridColumn77.OptionsColumn.AllowEdit = false;
            this.gridColumn77.OptionsColumn.ReadOnly = true;
            this.gridColumn77.Visible = true;
            this.gridColumn77.VisibleIndex = 18;
            this.gridColumn77.Width = 42;
            // 
            // gridColumn78
            // 
            this.gridColumn78.Caption = "Contact IC No";
            this.gridColumn78.FieldName = "CONTACTICNO";
            this.gridColumn78.Name = "gridColumn78";
            this.gridColumn78.OptionsColumn.AllowEdit = false;
            this.gridColumn78.OptionsColumn.ReadOnly = true;
            this.gridColumn78.Visible = true;
            this.gridColumn78.VisibleIndex = 19;
            this.gridColumn78.Width = 42;
            // 
            // gridColumn79
            // 
            this.gridColumn79.Caption = "Contact Department";
            this.gridColumn79.FieldName = "CONTACTDEPARTMENT";
            this.gridColumn79.Name = "gridColumn79";
            this.gridColumn79.OptionsColumn.AllowEdit = false;
            this.gridColumn79.OptionsColumn.ReadOnly = true;
            this.gridColumn79.Visible = true;
            this.gridColumn79.VisibleIndex = 20;
            this.gridColumn79.Width = 42;
            // 
            // gridColumn80
            // 
            this.gridColumn80.Caption = "Contact Position";
            this.gridColumn80.FieldName = "CONTACTPOSITION";
            this.gridColumn80.Name = "gridColumn80";
            this.gridColumn80.OptionsColumn.AllowEdit = false;
            this.gridColumn80.OptionsColumn.ReadOnly = true;
            this.gridColumn80.Visible = true;
            this.gridColumn80.VisibleIndex = 21;
            this.gridColumn80.Width = 77;
            // 
            // gridColumn81
            // 
            this.gridColumn81.Caption = "Employer File No";
            this.gridColumn81.FieldName = "EMPLOYERFILENO";
            this.gridColumn81.Name = "gridColumn81";
            this.gridColumn81.Visible = true;
            this.gridColumn81.VisibleIndex = 22;
            this.gridColumn81.Width = 104;
            // 
            // gridColumn163
            // 
            this.gridColumn163.Caption = "Error Message";
            this.gridColumn163.FieldName = "ErrorMessage";
            this.gridColumn163.Name = "gridColumn163";
            this.gridColumn163.OptionsColumn.AllowEdit = false;
            this.gridColumn163.OptionsColumn.ReadOnly = true;
            // 
            // gvPayrollItem
            // 
            this.gvPayrollItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvPayrollItem.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn95,
            this.gridColumn86,
            this.gridColumn87,
            this.gridColumn88,
            this.gridColumn89,
            this.gridColumn92,
            this.gridColumn93,
            this.gridColumn186,
            this.gridColumn94});
            this.gvPayrollItem.GridControl = this.grdEmployee;
            this.gvPayrollItem.Name = "gvPayrollItem";
            this.gvPayrollItem.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPayrollItem.OptionsView.ColumnAutoWidth = false;
            this.gvPayrollItem.OptionsView.ShowGroupPanel = false;
            this.gvPayrollItem.ViewCaption = "Payroll Item";
            // 
            // gridColumn95
            // 
            this.gridColumn95.Caption = "Type";
            this.gridColumn95.FieldName = "PayrollItemType";
            this.gridColumn95.Name = "gridColumn95";
            this.gridColumn95.OptionsColumn.AllowEdit = false;
            this.gridColumn95.OptionsColumn.ReadOnly = true;
            this.gridColumn95.Visible = true;
            this.gridColumn95.VisibleIndex = 0;
            this.gridColumn95.Width = 87;
            // 
            // gridColumn86
            // 
            this.gridColumn86.Caption = "Code";
            this.gridColumn86.FieldName = "Code";
            this.gridColumn86.Name = "gridColumn86";
            this.gridColumn86.OptionsColumn.AllowEdit = false;
            this.gridColumn86.OptionsColumn.ReadOnly = true;
            this.gridColumn86.Visible = true;
            this.gridColumn86.VisibleIndex = 1;
            this.gridColumn86.Width = 121;
            // 
            // gridColumn87
            // 
            this.gridColumn87.Caption = "Description";
            this.gridColumn87.FieldName = "Description";
            this.gridColumn87.Name = "gridColumn87";
            this.gridColumn87.OptionsColumn.AllowEdit = false;
            this.gridColumn87.OptionsColumn.ReadOnly = true;
            this.gridColumn87.Visible = true;
            this.gridColumn87.VisibleIndex = 2;
            this.gridColumn87.Width = 183;
            // 
            // gridColumn88
            // 
            this.gridColumn88.Caption = "Amount";
            this.gridColumn88.FieldName = "Amount";
            this.gridColumn88.Name = "gridColumn88";
            this.gridColumn88.OptionsColumn.AllowEdit = false;
            this.gridColumn88.OptionsColumn.ReadOnly = true;
            this.gridColumn88.Visible = true;
            this.gridColumn88.VisibleIndex = 3;
            // 
            // gridColumn89
            // 
            this.gridColumn89.Caption = "Pay EPF";
            this.gridColumn89.FieldName = "EPF";
            this.gridColumn89.Name = "gridColumn89";
            this.gridColumn89.OptionsColumn.AllowEdit = false;
            this.gridColumn89.OptionsColumn.ReadOnly = true;
            this.gridColumn89.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn89.Visible = true;
            this.gridColumn89.VisibleIndex = 4;
            // 
            // gridColumn92
            // 
            this.gridColumn92.Caption = "Pay SOCSO";
            this.gridColumn92.FieldName = "SOCSO";
            this.gridColumn92.Name = "gridColumn92";
            this.gridColumn92.OptionsColumn.AllowEdit = false;
            this.gridColumn92.OptionsColumn.ReadOnly = true;
            this.gridColumn92.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn92.Visible = true;
            this.gridColumn92.VisibleIndex = 5;
            this.gridColumn92.Width = 88;
            // 
            // gridColumn93
            // 
            this.gridColumn93.Caption = "Pay Tax";
            this.gridColumn93.FieldName = "TAX";
            this.gridColumn93.Name = "gridColumn93";
            this.gridColumn93.OptionsColumn.AllowEdit = false;
            this.gridColumn93.OptionsColumn.ReadOnly = true;
            this.gridColumn93.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn93.Visible = true;
            this.gridColumn93.VisibleIndex = 6;
            // 
            // gridColumn186
            // 
            this.gridColumn186.Caption = "Pay HRDF";
            this.gridColumn186.FieldName = "HRDF";
            this.gridColumn186.Name = "gridColumn186";
            this.gridColumn186.OptionsColumn.AllowEdit = false;
            this.gridColumn186.OptionsColumn.ReadOnly = true;
            this.gridColumn186.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn186.Visible = true;
            this.gridColumn186.VisibleIndex = 7;
            // 
            // gridColumn94
            // 
            this.gridColumn94.Caption = "Tax Exempted Rule";
            this.gridColumn94.FieldName = "TaxExemptedRule";
            this.gridColumn94.Name = "gridColumn94";
            this.gridColumn94.OptionsColumn.AllowEdit = false;
            this.gridColumn94.OptionsColumn.ReadOnly = true;
            this.gridColumn94.Visible = true;
            this.gridColumn94.VisibleIndex = 8;
            this.gridColumn94.Width = 129;
            // 
            // grdEmployee
            // 
            this.grdEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdEmployee.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdEmployee.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdEmployee.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdEmployee.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdEmployee.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode2.LevelTemplate = this.gvPayrollItem;
            gridLevelNode2.RelationName = "EmployeeRecurringPayrollItemRelation";
            this.grdEmployee.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode2});
            this.grdEmployee.Location = new System.Drawing.Point(0, 0);
            this.grdEmployee.MainView = this.gvEmployee;
            this.grdEmployee.Name = "grdEmployee";
            this.grdEmployee.Size = new System.Drawing.Size(1009, 222);
            this.grdEmployee.TabIndex = 27;
            this.grdEmployee.Tag = "";
            this.grdEmployee.UseEmbeddedNavigator = true;
            this.grdEmployee.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvEmployee,
            this.gvPayrollItem});
            // 
            // gvEmployee
            // 
            this.gvEmployee.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvEmployee.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn41,
            this.gridColumn43,
            this.gridColumn51,
            this.gridColumn44,
            this.gridColumn45,
            this.gridColumn46,
            this.gridColumn47,
            this.gridColumn48,
            this.gridColumn49,
            this.gridColumn50,
            this.gridColumn52,
            this.gridColumn53,
            this.gridColumn54,
            this.gridColumn55,
            this.gridColumn56,
            this.gridColumn57,
            this.gridColumn58,
            this.gridColumn59,
            this.gridColumn60,
            this.gridColumn61,
            this.gridColumn62,
            this.gridColumn172,
            this.gridColumn187});
            this.gvEmployee.GridControl = this.grdEmployee;
            this.gvEmployee.Name = "gvEmployee";
            this.gvEmployee.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvEmployee.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn41
            // 
            this.gridColumn41.FieldName = "SELECT";
            this.gridColumn41.Name = "gridColumn41";
            this.gridColumn41.OptionsColumn.ShowCaption = false;
            this.gridColumn41.Visible = true;
            this.gridColumn41.VisibleIndex = 0;
            this.gridColumn41.Width = 76;
            // 
            // gridColumn43
            // 
            this.gridColumn43.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridColumn43.AppearanceCell.Options.UseBackColor = true;
            this.gridColumn43.Caption = "Status";
            this.gridColumn43.FieldName = "ADDUPDATE";
            this.gridColumn43.Name = "gridColumn43";
            this.gridColumn43.OptionsColumn.AllowEdit = false;
            this.gridColumn43.OptionsColumn.ReadOnly = true;
            this.gridColumn43.Visible = true;
            this.gridColumn43.VisibleIndex = 1;
            this.gridColumn43.Width = 155;
            // 
            // gridColumn51
            // 
            this.gridColumn51.Caption = "Existing Code";
            this.gridColumn51.FieldName = "EXISTINGCODE";
            this.gridColumn51.Name = "gridColumn51";
            this.gridColumn51.Visible = true;
            this.gridColumn51.VisibleIndex = 2;
            // 
            // gridColumn44
            // 
            this.gridColumn44.Caption = "Employee No";
            this.gridColumn44.FieldName = "EMPNO";
            this.gridColumn44.Name = "gridColumn44";
            this.gridColumn44.OptionsColumn.AllowEdit = false;
            this.gridColumn44.OptionsColumn.ReadOnly = true;
            this.gridColumn44.Visible = true;
            this.gridColumn44.VisibleIndex = 3;
            this.gridColumn44.Width = 155;
            // 
            // gridColumn45
            // 
            this.gridColumn45.Caption = "Employee Name";
            this.gridColumn45.FieldName = "NAME";
            this.gridColumn45.Name = "gridColumn45";
            this.gridColumn45.OptionsColumn.AllowEdit = false;
            this.gridColumn45.OptionsColumn.ReadOnly = true;
            this.gridColumn45.Visible = true;
            this.gridColumn45.VisibleIndex = 4;
            this.gridColumn45.Width = 155;
            // 
            // gridColumn46
            // 
            this.gridColumn46.Caption = "Gender";
            this.gridColumn46.FieldName = "SEX";
            this.gridColumn46.Name = "gridColumn46";
            this.gridColumn46.OptionsColumn.AllowEdit = false;
            this.gridColumn46.OptionsColumn.ReadOnly = true;
            this.gridColumn46.Visible = true;
            this.gridColumn46.VisibleIndex = 5;
            // 
            // gridColumn47
            // 
            this.gridColumn47.Caption = "Date of Birth";
            this.gridColumn47.FieldName = "DOB";
            this.gridColumn47.Name = "gridColumn47";
            this.gridColumn47.OptionsColumn.AllowEdit = false;
            this.gridColumn47.OptionsColumn.ReadOnly = true;
            this.gridColumn47.Visible = true;
            this.gridColumn47.VisibleIndex = 6;
            // 
            // gridColumn48
            // 
            this.gridColumn48.Caption = "Marital Status";
            this.gridColumn48.FieldName = "MARITALSTATUS";
            this.gridColumn48.Name = "gridColumn48";
            this.gridColumn48.OptionsColumn.AllowEdit = false;
            this.gridColumn48.OptionsColumn.ReadOnly = true;
            this.gridColumn48.Visible = true;
            this.gridColumn48.VisibleIndex = 7;
            // 
            // gridColumn49
            // 
            this.gridColumn49.Caption = "Phone No";
            this.gridColumn49.FieldName = "PHONENO";
            this.gridColumn49.Name = "gridColumn49";
            this.gridColumn49.OptionsColumn.AllowEdit = false;
            this.gridColumn49.OptionsColumn.ReadOnly = true;
            this.gridColumn49.Visible = true;
            this.gridColumn49.VisibleIndex = 8;
            // 
            // gridColumn50
            // 
            this.gridColumn50.Caption = "Mobile No";
            this.gridColumn50.FieldName = "MOBILENO";
            this.gridColumn50.Name = "gridColumn50";
            this.gridColumn50.OptionsColumn.AllowEdit = false;
            this.gridColumn50.OptionsColumn.ReadOnly = true;
            this.gridColumn50.Visible = true;
            this.gridColumn50.VisibleIndex = 9;
            // 
            // gridColumn52
            // 
            this.gridColumn52.Caption = "IC NO";
            this.gridColumn52.FieldName = "NEWICNO";
            this.gridColumn52.Name = "gridColumn52";
            this.gridColumn52.OptionsColumn.AllowEdit = false;
            this.gridColumn52.OptionsColumn.ReadOnly = true;
            this.gridColumn52.Visible = true;
            this.gridColumn52.VisibleIndex = 10;
            // 
            // gridColumn53
            // 
            this.gridColumn53.Caption = "Address 1";
            this.gridColumn53.FieldName = "ADDR1";
            this.gridColumn53.Name = "gridColumn53";
            this.gridColumn53.OptionsColumn.AllowEdit = false;
            this.gridColumn53.OptionsColumn.ReadOnly = true;
            this.gridColumn53.Visible = true;
            this.gridColumn53.VisibleIndex = 11;
            // 
            // gridColumn54
            // 
            this.gridColumn54.Caption = "Address 2";
            this.gridColumn54.FieldName = "ADDR2";
            this.gridColumn54.Name = "gridColumn54";
            this.gridColumn54.OptionsColumn.AllowEdit = false;
            this.gridColumn54.OptionsColumn.ReadOnly = true;
            this.gridColumn54.Visible = true;
            this.gridColumn54.VisibleIndex = 12;
            // 
            // gridColumn55
            // 
            this.gridColumn55.Caption = "Address 3";
            this.gridColumn55.FieldName = "ADDR3";
            this.gridColumn55.Name = "gridColumn55";
            this.gridColumn55.OptionsColumn.AllowEdit = false;
            this.gridColumn55.OptionsColumn.ReadOnly = true;
            this.gridColumn55.Visible = true;
            this.gridColumn55.VisibleIndex = 13;
            // 
            // gridColumn56
            // 
            this.gridColumn56.Caption = "Address 4";
            this.gridColumn56.FieldName = "ADDR4";
            this.gridColumn56.Name = "gridColumn56";
            this.gridColumn56.OptionsColumn.AllowEdit = false;
            this.gridColumn56.OptionsColumn.ReadOnly = true;
            this.gridColumn56.Visible = true;
            this.gridColumn56.VisibleIndex = 14;
            // 
            // gridColumn57
            // 
            this.gridColumn57.Caption = "Country";
            this.gridColumn57.FieldName = "COUNTRYCODE";
            this.gridColumn57.Name = "gridColumn57";
            this.gridColumn57.OptionsColumn.AllowEdit = false;
            this.gridColumn57.OptionsColumn.ReadOnly = true;
            this.gridColumn57.Visible = true;
            this.gridColumn57.VisibleIndex = 15;
            // 
            // gridColumn58
            // 
            this.gridColumn58.Caption = "Race";
            this.gridColumn58.FieldName = "RACE";
            this.gridColumn58.Name = "gridColumn58";
            this.gridColumn58.OptionsColumn.AllowEdit = false;
            this.gridColumn58.OptionsColumn.ReadOnly = true;
            this.gridColumn58.Visible = true;
            this.gridColumn58.VisibleIndex = 16;
            // 
            // gridColumn59
            // 
            this.gridColumn59.Caption = "Join Date";
            this.gridColumn59.FieldName = "JOINDATE";
            this.gridColumn59.Name = "gridColumn59";
            this.gridColumn59.OptionsColumn.AllowEdit = false;
            this.gridColumn59.OptionsColumn.ReadOnly = true;
            this.gridColumn59.Visible = true;
            this.gridColumn59.VisibleIndex = 17;
            // 
            // gridColumn60
            // 
            this.gridColumn60.Caption = "Confirm Date";
            this.gridColumn60.FieldName = "CONFIRMDATE";
            this.gridColumn60.Name = "gridColumn60";
            this.gridColumn60.OptionsColumn.AllowEdit = false;
            this.gridColumn60.OptionsColumn.ReadOnly = true;
            this.gridColumn60.Visible = true;
            this.gridColumn60.VisibleIndex = 18;
            // 
            // gridColumn61
            // 
            this.gridColumn61.Caption = "Resign Date";
            this.gridColumn61.FieldName = "RESIGNDATE";
            this.gridColumn61.Name = "gridColumn61";
            this.gridColumn61.OptionsColumn.AllowEdit = false;
            this.gridColumn61.OptionsColumn.ReadOnly = true;
            this.gridColumn61.Visible = true;
            this.gridColumn61.VisibleIndex = 19;
            // 
            // gridColumn62
            // 
            this.gridColumn62.Caption = "Dept. Code";
            this.gridColumn62.FieldName = "DEPTCODE";
            this.gridColumn62.Name = "gridColumn62";
            this.gridColumn62.OptionsColumn.AllowEdit = false;
            this.gridColumn62.OptionsColumn.ReadOnly = true;
            this.gridColumn62.Visible = true;
            this.gridColumn62.VisibleIndex = 20;
            // 
            // gridColumn172
            // 
            this.gridColumn172.Caption = "Error Message";
            this.gridColumn172.FieldName = "ErrorMessage";
            this.gridColumn172.Name = "gridColumn172";
            this.gridColumn172.OptionsColumn.AllowEdit = false;
            this.gridColumn172.OptionsColumn.ReadOnly = true;
            // 
            // gridColumn187
            // 
            this.gridColumn187.Caption = "Pay HRDF";
            this.gridColumn187.FieldName = "PAYHRDF";
            this.gridColumn187.Name = "gridColumn187";
            this.gridColumn187.OptionsColumn.AllowEdit = false;
            this.gridColumn187.OptionsColumn.ReadOnly = true;
            this.gridColumn187.Visible = true;
            this.gridColumn187.VisibleIndex = 21;
            // 
            // gvLeaveGroupDTL
            // 
            this.gvLeaveGroupDTL.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvLeaveGroupDTL.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn121,
            this.gridColumn122,
            this.gridColumn123,
            this.gridColumn124,
            this.gridColumn125});
            this.gvLeaveGroupDTL.GridControl = this.grdLeaveGroup;
            this.gvLeaveGroupDTL.Name = "gvLeaveGroupDTL";
            this.gvLeaveGroupDTL.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvLeaveGroupDTL.OptionsView.ColumnAutoWidth = false;
            this.gvLeaveGroupDTL.OptionsView.ShowGroupPanel = false;
            this.gvLeaveGroupDTL.ViewCaption = "Detail";
            // 
            // gridColumn121
            // 
            this.gridColumn121.Caption = "Leave Type";
            this.gridColumn121.FieldName = "LEAVETYPE";
            this.gridColumn121.Name = "gridColumn121";
            this.gridColumn121.OptionsColumn.AllowEdit = false;
            this.gridColumn121.OptionsColumn.ReadOnly = true;
            this.gridColumn121.Visible = true;
            this.gridColumn121.VisibleIndex = 0;
            this.gridColumn121.Width = 92;
            // 
            // gridColumn122
            // 
            this.gridColumn122.Caption = "Service Year From";
            this.gridColumn122.FieldName = "YearFrom";
            this.gridColumn122.Name = "gridColumn122";
            this.gridColumn122.OptionsColumn.AllowEdit = false;
            this.gridColumn122.OptionsColumn.ReadOnly = true;
            this.gridColumn122.Visible = true;
            this.gridColumn122.VisibleIndex = 1;
            this.gridColumn122.Width = 112;
            // 
            // gridColumn123
            // 
            this.gridColumn123.Caption = "Service Year To";
            this.gridColumn123.FieldName = "YearTo";
            this.gridColumn123.Name = "gridColumn123";
            this.gridColumn123.OptionsColumn.AllowEdit = false;
            this.gridColumn123.OptionsColumn.ReadOnly = true;
            this.gridColumn123.Visible = true;
            this.gridColumn123.VisibleIndex = 2;
            this.gridColumn123.Width = 103;
            // 
            // gridColumn124
            // 
            this.gridColumn124.Caption = "Entitled Days";
            this.gridColumn124.FieldName = "DAYSENTITLED";
            this.gridColumn124.Name = "gridColumn124";
            this.gridColumn124.OptionsColumn.AllowEdit = false;
            this.gridColumn124.OptionsColumn.ReadOnly = true;
            this.gridColumn124.Visible = true;
            this.gridColumn124.VisibleIndex = 3;
            this.gridColumn124.Width = 102;
            // 
            // gridColumn125
            // 
            this.gridColumn125.Caption = "Max. BF";
            this.gridColumn125.FieldName = "BFMaxDays";
            this.gridColumn125.Name = "gridColumn125";
            this.gridColumn125.OptionsColumn.AllowEdit = false;
            this.gridColumn125.OptionsColumn.ReadOnly = true;
            this.gridColumn125.Visible = true;
            this.gridColumn125.VisibleIndex = 4;
            this.gridColumn125.Width = 111;
            // 
            // grdLeaveGroup
            // 
            this.grdLeaveGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdLeaveGroup.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdLeaveGroup.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdLeaveGroup.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdLeaveGroup.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdLeaveGroup.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode3.LevelTemplate = this.gvLeaveGroupDTL;
            gridLevelNode3.RelationName = "LeaveGroupLeaveGroupDTLRelation";
            this.grdLeaveGroup.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode3});
            this.grdLeaveGroup.Location = new System.Drawing.Point(0, 0);
            this.grdLeaveGroup.MainView = this.gvLeaveGroup;
            this.grdLeaveGroup.Name = "grdLeaveGroup";
            this.grdLeaveGroup.Size = new System.Drawing.Size(1009, 222);
            this.grdLeaveGroup.TabIndex = 27;
            this.grdLeaveGroup.Tag = "";
            this.grdLeaveGroup.UseEmbeddedNavigator = true;
            this.grdLeaveGroup.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLeaveGroup,
            this.gvLeaveGroupDTL});
            // 
            // gvLeaveGroup
            // 
            this.gvLeaveGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvLeaveGroup.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn117,
            this.gridColumn118,
            this.gridColumn119,
            this.gridColumn120,
            this.gridColumn171});
            this.gvLeaveGroup.GridControl = this.grdLeaveGroup;
            this.gvLeaveGroup.Name = "gvLeaveGroup";
            this.gvLeaveGroup.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvLeaveGroup.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn117
            // 
            this.gridColumn117.FieldName = "SELECT";
            this.gridColumn117.Name = "gridColumn117";
            this.gridColumn117.OptionsColumn.ShowCaption = false;
            this.gridColumn117.Visible = true;
            this.gridColumn117.VisibleIndex = 0;
            this.gridColumn117.Width = 160;
            // 
            // gridColumn118
            // 
            this.gridColumn118.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridColumn118.AppearanceCell.Options.UseBackColor = true;
            this.gridColumn118.Caption = "Status";
            this.gridColumn118.FieldName = "ADDUPDATE";
            this.gridColumn118.Name = "gridColumn118";
            this.gridColumn118.OptionsColumn.AllowEdit = false;
            this.gridColumn118.OptionsColumn.ReadOnly = true;
            this.gridColumn118.Visible = true;
            this.gridColumn118.VisibleIndex = 1;
            this.gridColumn118.Width = 138;
            // 
            // gridColumn119
            // 
            this.gridColumn119.Caption = "Existing Code";
            this.gridColumn119.FieldName = "EXISTINGCODE";
            this.gridColumn119.Name = "gridColumn119";
            this.gridColumn119.Visible = true;
            this.gridColumn119.VisibleIndex = 2;
            this.gridColumn119.Width = 192;
            // 
            // gridColumn120
            // 
            this.gridColumn120.Caption = "Leave Group";
            this.gridColumn120.FieldName = "LEAVEGROUP";
            this.gridColumn120.Name = "gridColumn120";
            this.gridColumn120.OptionsColumn.AllowEdit = false;
            this.gridColumn120.OptionsColumn.ReadOnly = true;
            this.gridColumn120.Visible = true;
            this.gridColumn120.VisibleIndex = 3;
            this.gridColumn120.Width = 402;
            // 
            // gridColumn171
            // 
            this.gridColumn171.Caption = "Error Message";
            this.gridColumn171.FieldName = "ErrorMessage";
            this.gridColumn171.Name = "gridColumn171";
            this.gridColumn171.OptionsColumn.AllowEdit = false;
            this.gridColumn171.OptionsColumn.ReadOnly = true;
            // 
            // gvLoanDTL
            // 
            this.gvLoanDTL.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvLoanDTL.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn111,
            this.gridColumn132,
            this.gridColumn135,
            this.gridColumn136,
            this.gridColumn137});
            this.gvLoanDTL.GridControl = this.grdLoan;
            this.gvLoanDTL.Name = "gvLoanDTL";
            this.gvLoanDTL.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvLoanDTL.OptionsView.ColumnAutoWidth = false;
            this.gvLoanDTL.OptionsView.ShowGroupPanel = false;
            this.gvLoanDTL.ViewCaption = "Detail";
            // 
            // gridColumn111
            // 
            this.gridColumn111.Caption = "Leave Type";
            this.gridColumn111.FieldName = "LEAVETYPE";
            this.gridColumn111.Name = "gridColumn111";
            this.gridColumn111.OptionsColumn.AllowEdit = false;
            this.gridColumn111.OptionsColumn.ReadOnly = true;
            this.gridColumn111.Visible = true;
            this.gridColumn111.VisibleIndex = 0;
            this.gridColumn111.Width = 92;
            // 
            // gridColumn132
            // 
            this.gridColumn132.Caption = "Service Year From";
            this.gridColumn132.FieldName = "YearFrom";
            this.gridColumn132.Name = "gridColumn132";
            this.gridColumn132.OptionsColumn.AllowEdit = false;
            this.gridColumn132.OptionsColumn.ReadOnly = true;
            this.gridColumn132.Visible = true;
            this.gridColumn132.VisibleIndex = 1;
            this.gridColumn132.Width = 112;
            // 
            // gridColumn135
            // 
            this.gridColumn135.Caption = "Service Year To";
            this.gridColumn135.FieldName = "YearTo";
            this.gridColumn135.Name = "gridColumn135";
            this.gridColumn135.OptionsColumn.AllowEdit = false;
            this.gridColumn135.OptionsColumn.ReadOnly = true;
            this.gridColumn135.Visible = true;
            this.gridColumn135.VisibleIndex = 2;
            this.gridColumn135.Width = 103;
            // 
            // gridColumn136
            // 
            this.gridColumn136.Caption = "Entitled Days";
            this.gridColumn136.FieldName = "DAYSENTITLED";
            this.gridColumn136.Name = "gridColumn136";
            this.gridColumn136.OptionsColumn.AllowEdit = false;
            this.gridColumn136.OptionsColumn.ReadOnly = true;
            this.gridColumn136.Visible = true;
            this.gridColumn136.VisibleIndex = 3;
            this.gridColumn136.Width = 102;
            // 
            // gridColumn137
            // 
            this.gridColumn137.Caption = "Max. BF";
            this.gridColumn137.FieldName = "BFMaxDays";
            this.gridColumn137.Name = "gridColumn137";
            this.gridColumn137.OptionsColumn.AllowEdit = false;
            this.gridColumn137.OptionsColumn.ReadOnly = true;
            this.gridColumn137.Visible = true;
            this.gridColumn137.VisibleIndex = 4;
            this.gridColumn137.Width = 111;
            // 
            // grdLoan
            // 
            this.grdLoan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdLoan.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdLoan.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdLoan.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdLoan.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdLoan.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode4.LevelTemplate = this.gvLoanDTL;
            gridLevelNode4.RelationName = "LeaveGroupLeaveGroupDTLRelation";
            this.grdLoan.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode4});
            this.grdLoan.Location = new System.Drawing.Point(0, 0);
            this.grdLoan.MainView = this.gvLoan;
            this.grdLoan.Name = "grdLoan";
            this.grdLoan.Size = new System.Drawing.Size(1009, 217);
            this.grdLoan.TabIndex = 29;
            this.grdLoan.Tag = "";
            this.grdLoan.UseEmbeddedNavigator = true;
            this.grdLoan.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLoan,
            this.gvLoanDTL});
            // 
            // gvLoan
            // 
            this.gvLoan.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvLoan.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn138,
            this.gridColumn139,
            this.gridColumn140,
            this.gridColumn141,
            this.gridColumn142,
            this.gridColumn143,
            this.gridColumn144,
            this.gridColumn177});
            this.gvLoan.GridControl = this.grdLoan;
            this.gvLoan.Name = "gvLoan";
            this.gvLoan.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvLoan.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn138
            // 
            this.gridColumn138.FieldName = "SELECT";
            this.gridColumn138.Name = "gridColumn138";
            this.gridColumn138.OptionsColumn.ShowCaption = false;
            this.gridColumn138.Visible = true;
            this.gridColumn138.VisibleIndex = 0;
            this.gridColumn138.Width = 143;
            // 
            // gridColumn139
            // 
            this.gridColumn139.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridColumn139.AppearanceCell.Options.UseBackColor = true;
            this.gridColumn139.Caption = "Status";
            this.gridColumn139.FieldName = "ADDUPDATE";
            this.gridColumn139.Name = "gridColumn139";
            this.gridColumn139.OptionsColumn.AllowEdit = false;
            this.gridColumn139.OptionsColumn.ReadOnly = true;
            this.gridColumn139.Visible = true;
            this.gridColumn139.VisibleIndex = 1;
            this.gridColumn139.Width = 165;
            // 
            // gridColumn140
            // 
            this.gridColumn140.Caption = "Existing Code";
            this.gridColumn140.FieldName = "EXISTINGCODE";
            this.gridColumn140.Name = "gridColumn140";
            this.gridColumn140.Visible = true;
            this.gridColumn140.VisibleIndex = 2;
            this.gridColumn140.Width = 216;
            // 
            // gridColumn141
            // 
            this.gridColumn141.Caption = "Employee No";
            this.gridColumn141.FieldName = "EMPNO";
            this.gridColumn141.Name = "gridColumn141";
            this.gridColumn141.OptionsColumn.AllowEdit = false;
            this.gridColumn141.OptionsColumn.ReadOnly = true;
            this.gridColumn141.Visible = true;
            this.gridColumn141.VisibleIndex = 3;
            this.gridColumn141.Width = 184;
            // 
            // gridColumn142
            // 
            this.gridColumn142.Caption = "Description";
            this.gridColumn142.FieldName = "REMARK";
            this.gridColumn142.Name = "gridColumn142";
            this.gridColumn142.OptionsColumn.AllowEdit = false;
            this.gridColumn142.OptionsColumn.ReadOnly = true;
            this.gridColumn142.Visible = true;
            this.gridColumn142.VisibleIndex = 4;
            this.gridColumn142.Width = 194;
            // 
            // gridColumn143
            // 
            this.gridColumn143.Caption = "Loan Amt";
            this.gridColumn143.FieldName = "LOANAMT";
            this.gridColumn143.Name = "gridColumn143";
            this.gridColumn143.OptionsColumn.AllowEdit = false;
            this.gridColumn143.OptionsColumn.ReadOnly = true;
            this.gridColumn143.Visible = true;
            this.gridColumn143.VisibleIndex = 5;
            this.gridColumn143.Width = 202;
            // 
            // gridColumn144
            // 
            this.gridColumn144.Caption = "Total Repayment Amt";
            this.gridColumn144.FieldName = "TOTALREPAYMENTAMT";
            this.gridColumn144.Name = "gridColumn144";
            this.gridColumn144.OptionsColumn.AllowEdit = false;
            this.gridColumn144.OptionsColumn.ReadOnly = true;
            this.gridColumn144.Visible = true;
            this.gridColumn144.VisibleIndex = 6;
            this.gridColumn144.Width = 198;
            // 
            // gridColumn177
            // 
            this.gridColumn177.Caption = "Error Message";
            this.gridColumn177.FieldName = "ErrorMessage";
            this.gridColumn177.Name = "gridColumn177";
            this.gridColumn177.OptionsColumn.AllowEdit = false;
            this.gridColumn177.OptionsColumn.ReadOnly = true;
            // 
            // gvPRAllowance
            // 
            this.gvPRAllowance.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvPRAllowance.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn180,
            this.gridColumn181,
            this.gridColumn197,
            this.gridColumn182,
            this.gridColumn183,
            this.gridColumn184,
            this.gridColumn185,
            this.gridColumn188,
            this.gridColumn189});
            this.gvPRAllowance.GridControl = this.grdPRTrans;
            this.gvPRAllowance.Name = "gvPRAllowance";
            this.gvPRAllowance.OptionsView.ColumnAutoWidth = false;
            this.gvPRAllowance.OptionsView.ShowGroupPanel = false;
            this.gvPRAllowance.ViewCaption = "Allowances";
            // 
            // gridColumn180
            // 
            this.gridColumn180.Caption = "Allowance";
            this.gridColumn180.FieldName = "AllowanceId";
            this.gridColumn180.Name = "gridColumn180";
            this.gridColumn180.OptionsColumn.AllowEdit = false;
            this.gridColumn180.OptionsColumn.ReadOnly = true;
            this.gridColumn180.Visible = true;
            this.gridColumn180.VisibleIndex = 0;
            this.gridColumn180.Width = 94;
            // 
            // gridColumn181
            // 
            this.gridColumn181.Caption = "Amount";
            this.gridColumn181.FieldName = "Amount";
            this.gridColumn181.Name = "gridColumn181";
            this.gridColumn181.OptionsColumn.AllowEdit = false;
            this.gridColumn181.OptionsColumn.ReadOnly = true;
            this.gridColumn181.Visible = true;
            this.gridColumn181.VisibleIndex = 1;
            this.gridColumn181.Width = 87;
            // 
            // gridColumn197
            // 
            this.gridColumn197.Caption = "Taxable Amt";
            this.gridColumn197.FieldName = "TaxableAmt";
            this.gridColumn197.Name = "gridColumn197";
            this.gridColumn197.OptionsColumn.AllowEdit = false;
            this.gridColumn197.OptionsColumn.ReadOnly = true;
            this.gridColumn197.Visible = true;
            this.gridColumn197.VisibleIndex = 2;
            this.gridColumn197.Width = 90;
            // 
            // gridColumn182
            // 
            this.gridColumn182.Caption = "Pay EPF";
            this.gridColumn182.FieldName = "PayEPF";
            this.gridColumn182.Name = "gridColumn182";
            this.gridColumn182.OptionsColumn.AllowEdit = false;
            this.gridColumn182.OptionsColumn.ReadOnly = true;
            this.gridColumn182.Visible = true;
            this.gridColumn182.VisibleIndex = 3;
            this.gridColumn182.Width = 78;
            // 
            // gridColumn183
            // 
            this.gridColumn183.Caption = "Pay SOCSO";
            this.gridColumn183.FieldName = "PaySOCSO";
            this.gridColumn183.Name = "gridColumn183";
            this.gridColumn183.OptionsColumn.AllowEdit = false;
            this.gridColumn183.OptionsColumn.ReadOnly = true;
            this.gridColumn183.Visible = true;
            this.gridColumn183.VisibleIndex = 4;
            this.gridColumn183.Width = 113;
            // 
            // gridColumn184
            // 
            this.gridColumn184.Caption = "Pay Tax";
            this.gridColumn184.FieldName = "PayTax";
            this.gridColumn184.Name = "gridColumn184";
            this.gridColumn184.OptionsColumn.AllowEdit = false;
            this.gridColumn184.OptionsColumn.ReadOnly = true;
            this.gridColumn184.Visible = true;
            this.gridColumn184.VisibleIndex = 5;
            // 
            // gridColumn185
            // 
            this.gridColumn185.Caption = "Pay HRDF";
            this.gridColumn185.FieldName = "PayHRDF";
            this.gridColumn185.Name = "gridColumn185";
            this.gridColumn185.OptionsColumn.AllowEdit = false;
            this.gridColumn185.OptionsColumn.ReadOnly = true;
            this.gridColumn185.Visible = true;
            this.gridColumn185.VisibleIndex = 6;
            this.gridColumn185.Width = 81;
            // 
            // gridColumn188
            // 
            this.gridColumn188.Caption = "Is Fixed";
            this.gridColumn188.FieldName = "IsFixed";
            this.gridColumn188.Name = "gridColumn188";
            this.gridColumn188.OptionsColumn.AllowEdit = false;
            this.gridColumn188.OptionsColumn.ReadOnly = true;
            this.gridColumn188.Visible = true;
            this.gridColumn188.VisibleIndex = 7;
            // 
            // gridColumn189
            // 
            this.gridColumn189.Caption = "Tax Exempted Rule";
            this.gridColumn189.FieldName = "TaxExemptedRule";
            this.gridColumn189.Name = "gridColumn189";
            this.gridColumn189.OptionsColumn.AllowEdit = false;
            this.gridColumn189.OptionsColumn.ReadOnly = true;
            this.gridColumn189.Visible = true;
            this.gridColumn189.VisibleIndex = 8;
            this.gridColumn189.Width = 146;
            // 
            // grdPRTrans
            // 
            this.grdPRTrans.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdPRTrans.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdPRTrans.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdPRTrans.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdPRTrans.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdPRTrans.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode5.LevelTemplate = this.gvPRAllowance;
            gridLevelNode5.RelationName = "PRAllowances";
            gridLevelNode6.LevelTemplate = this.gvPRDeduction;
            gridLevelNode6.RelationName = "PRDeductions";
            this.grdPRTrans.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode5,
            gridLevelNode6});
            this.grdPRTrans.Location = new System.Drawing.Point(0, 0);
            this.grdPRTrans.MainView = this.gvPRTrans;
            this.grdPRTrans.Name = "grdPRTrans";
            this.grdPRTrans.Size = new System.Drawing.Size(1009, 217);
            this.grdPRTrans.TabIndex = 27;
            this.grdPRTrans.Tag = "";
            this.grdPRTrans.UseEmbeddedNavigator = true;
            this.grdPRTrans.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPRDeduction,
            this.gvPRTrans,
            this.gvPRAllowance});
            // 
            // gvPRDeduction
            // 
            this.gvPRDeduction.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvPRDeduction.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn190,
            this.gridColumn191,
            this.gridColumn192,
            this.gridColumn193,
            this.gridColumn194,
            this.gridColumn195,
            this.gridColumn196});
            this.gvPRDeduction.GridControl = this.grdPRTrans;
            this.gvPRDeduction.Name = "gvPRDeduction";
            this.gvPRDeduction.OptionsView.ColumnAutoWidth = false;
            this.gvPRDeduction.OptionsView.ShowGroupPanel = false;
            this.gvPRDeduction.ViewCaption = "Deductions";
            // 
            // gridColumn190
            // 
            this.gridColumn190.Caption = "Deduction";
            this.gridColumn190.FieldName = "DeductionId";
            this.gridColumn190.Name = "gridColumn190";
            this.gridColumn190.OptionsColumn.AllowEdit = false;
            this.gridColumn190.OptionsColumn.ReadOnly = true;
            this.gridColumn190.Visible = true;
            this.gridColumn190.VisibleIndex = 0;
            this.gridColumn190.Width = 141;
            // 
            // gridColumn191
            // 
            this.gridColumn191.Caption = "Amount";
            this.gridColumn191.FieldName = "Amount";
            this.gridColumn191.Name = "gridColumn191";
            this.gridColumn191.OptionsColumn.AllowEdit = false;
            this.gridColumn191.OptionsColumn.ReadOnly = true;
            this.gridColumn191.Visible = true;
            this.gridColumn191.VisibleIndex = 1;
            // 
            // gridColumn192
            // 
            this.gridColumn192.Caption = "Pay EPF";
            this.gridColumn192.FieldName = "PayEPF";
            this.gridColumn192.Name = "gridColumn192";
            this.gridColumn192.OptionsColumn.AllowEdit = false;
            this.gridColumn192.OptionsColumn.ReadOnly = true;
            this.gridColumn192.Visible = true;
            this.gridColumn192.VisibleIndex = 2;
            this.gridColumn192.Width = 88;
            // 
            // gridColumn193
            // 
            this.gridColumn193.Caption = "Pay SOCSO";
            this.gridColumn193.FieldName = "PaySOCSO";
            this.gridColumn193.Name = "gridColumn193";
            this.gridColumn193.OptionsColumn.AllowEdit = false;
            this.gridColumn193.OptionsColumn.ReadOnly = true;
            this.gridColumn193.Visible = true;
            this.gridColumn193.VisibleIndex = 3;
            this.gridColumn193.Width = 97;
            // 
            // gridColumn194
            // 
            this.gridColumn194.Caption = "Pay Tax";
            this.gridColumn194.FieldName = "PayTax";
            this.gridColumn194.Name = "gridColumn194";
            this.gridColumn194.OptionsColumn.AllowEdit = false;
            this.gridColumn194.OptionsColumn.ReadOnly = true;
            this.gridColumn194.Visible = true;
            this.gridColumn194.VisibleIndex = 4;
            this.gridColumn194.Width = 96;
            // 
            // gridColumn195
            // 
            this.gridColumn195.Caption = "Pay HRDF";
            this.gridColumn195.FieldName = "PayHRDF";
            this.gridColumn195.Name = "gridColumn195";
            this.gridColumn195.OptionsColumn.AllowEdit = false;
            this.gridColumn195.OptionsColumn.ReadOnly = true;
            this.gridColumn195.Visible = true;
            this.gridColumn195.VisibleIndex = 5;
            this.gridColumn195.Width = 104;
            // 
            // gridColumn196
            // 
            this.gridColumn196.Caption = "Is Fixed";
            this.gridColumn196.FieldName = "IsFixed";
            this.gridColumn196.Name = "gridColumn196";
            this.gridColumn196.OptionsColumn.AllowEdit = false;
            this.gridColumn196.OptionsColumn.ReadOnly = true;
            this.gridColumn196.Visible = true;
            this.gridColumn196.VisibleIndex = 6;
            this.gridColumn196.Width = 106;
            // 
            // gvPRTrans
            // 
            this.gvPRTrans.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvPRTrans.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn98,
            this.gridColumn103,
            this.gridColumn105,
            this.gridColumn154,
            this.gridColumn106,
            this.gridColumn156,
            this.gridColumn107,
            this.gridColumn108,
            this.gridColumn109,
            this.gridColumn110,
            this.gridColumn179,
            this.gridColumn145,
            this.gridColumn175});
            this.gvPRTrans.GridControl = this.grdPRTrans;
            this.gvPRTrans.Name = "gvPRTrans";
            this.gvPRTrans.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPRTrans.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn98
            // 
            this.gridColumn98.FieldName = "SELECT";
            this.gridColumn98.Name = "gridColumn98";
            this.gridColumn98.OptionsColumn.ShowCaption = false;
            this.gridColumn98.Visible = true;
            this.gridColumn98.VisibleIndex = 0;
            this.gridColumn98.Width = 93;
            // 
            // gridColumn103
            // 
            this.gridColumn103.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridColumn103.AppearanceCell.Options.UseBackColor = true;
            this.gridColumn103.Caption = "Status";
            this.gridColumn103.FieldName = "ADDUPDATE";
            this.gridColumn103.Name = "gridColumn103";
            this.gridColumn103.OptionsColumn.AllowEdit = false;
            this.gridColumn103.OptionsColumn.ReadOnly = true;
            this.gridColumn103.Visible = true;
            this.gridColumn103.VisibleIndex = 1;
            this.gridColumn103.Width = 91;
            // 
            // gridColumn105
            // 
            this.gridColumn105.Caption = "Employee No";
            this.gridColumn105.FieldName = "EmployeeNo";
            this.gridColumn105.Name = "gridColumn105";
            this.gridColumn105.OptionsColumn.AllowEdit = false;
            this.gridColumn105.OptionsColumn.ReadOnly = true;
            this.gridColumn105.Visible = true;
            this.gridColumn105.VisibleIndex = 2;
            this.gridColumn105.Width = 93;
            // 
            // gridColumn154
            // 
            this.gridColumn154.Caption = "Employee Name";
            this.gridColumn154.FieldName = "EmployeeName";
            this.gridColumn154.Name = "gridColumn154";
            this.gridColumn154.OptionsColumn.AllowEdit = false;
            this.gridColumn154.OptionsColumn.ReadOnly = true;
            this.gridColumn154.Visible = true;
            this.gridColumn154.VisibleIndex = 3;
            this.gridColumn154.Width = 95;
            // 
            // gridColumn106
            // 
            this.gridColumn106.Caption = "Period";
            this.gridColumn106.FieldName = "Period";
            this.gridColumn106.Name = "gridColumn106";
            this.gridColumn106.OptionsColumn.AllowEdit = false;
            this.gridColumn106.OptionsColumn.ReadOnly = true;
            this.gridColumn106.Visible = true;
            this.gridColumn106.VisibleIndex = 4;
            this.gridColumn106.Width = 66;
            // 
            // gridColumn156
            // 
            this.gridColumn156.Caption = "Date";
            this.gridColumn156.FieldName = "Date";
            this.gridColumn156.Name = "gridColumn156";
            this.gridColumn156.OptionsColumn.AllowEdit = false;
            this.gridColumn156.OptionsColumn.ReadOnly = true;
            this.gridColumn156.Visible = true;
            this.gridColumn156.VisibleIndex = 5;
            this.gridColumn156.Width = 69;
            // 
            // gridColumn107
            // 
            this.gridColumn107.Caption = "Salary";
            this.gridColumn107.DisplayFormat.FormatString = "n2";
            this.gridColumn107.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn107.FieldName = "Salary";
            this.gridColumn107.Name = "gridColumn107";
            this.gridColumn107.OptionsColumn.AllowEdit = false;
            this.gridColumn107.OptionsColumn.ReadOnly = true;
            this.gridColumn107.Visible = true;
            this.gridColumn107.VisibleIndex = 6;
            this.gridColumn107.Width = 72;
            // 
            // gridColumn108
            // 
            this.gridColumn108.Caption = "Allowance";
            this.gridColumn108.DisplayFormat.FormatString = "n2";
            this.gridColumn108.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn108.FieldName = "Allowance";
            this.gridColumn108.Name = "gridColumn108";
            this.gridColumn108.OptionsColumn.AllowEdit = false;
            this.gridColumn108.OptionsColumn.ReadOnly = true;
            this.gridColumn108.Visible = true;
            this.gridColumn108.VisibleIndex = 7;
            this.gridColumn108.Width = 78;
            // 
            // gridColumn109
            // 
            this.gridColumn109.Caption = "Deduction";
            this.gridColumn109.DisplayFormat.FormatString = "n2";
            this.gridColumn109.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn109.FieldName = "Deduction";
            this.gridColumn109.Name = "gridColumn109";
            this.gridColumn109.OptionsColumn.AllowEdit = false;
            this.gridColumn109.OptionsColumn.ReadOnly = true;
            this.gridColumn109.Visible = true;
            this.gridColumn109.VisibleIndex = 8;
            this.gridColumn109.Width = 83;
            // 
            // gridColumn110
            // 
            this.gridColumn110.Caption = "OverTime";
            this.gridColumn110.DisplayFormat.FormatString = "n2";
            this.gridColumn110.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn110.FieldName = "OverTime";
            this.gridColumn110.Name = "gridColumn110";
            this.gridColumn110.OptionsColumn.AllowEdit = false;
            this.gridColumn110.OptionsColumn.ReadOnly = true;
            this.gridColumn110.Visible = true;
            this.gridColumn110.VisibleIndex = 9;
            this.gridColumn110.Width = 71;
            // 
            // gridColumn179
            // 
            this.gridColumn179.Caption = "PCB Chargeable Amt";
            this.gridColumn179.DisplayFormat.FormatString = "n2";
            this.gridColumn179.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn179.FieldName = "PCBChargeableAmt";
            this.gridColumn179.Name = "gridColumn179";
            this.gridColumn179.OptionsColumn.AllowEdit = false;
            this.gridColumn179.OptionsColumn.ReadOnly = true;
            this.gridColumn179.Visible = true;
            this.gridColumn179.VisibleIndex = 10;
            this.gridColumn179.Width = 121;
            // 
            // gridColumn145
            // 
            this.gridColumn145.Caption = "PCB";
            this.gridColumn145.DisplayFormat.FormatString = "n2";
            this.gridColumn145.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn145.FieldName = "PCB";
            this.gridColumn145.Name = "gridColumn145";
            this.gridColumn145.OptionsColumn.AllowEdit = false;
            this.gridColumn145.OptionsColumn.ReadOnly = true;
            this.gridColumn145.Visible = true;
            this.gridColumn145.VisibleIndex = 11;
            this.gridColumn145.Width = 61;
            // 
            // gridColumn175
            // 
            this.gridColumn175.Caption = "Error Message";
            this.gridColumn175.FieldName = "ErrorMessage";
            this.gridColumn175.Name = "gridColumn175";
            this.gridColumn175.OptionsColumn.AllowEdit = false;
            this.gridColumn175.OptionsColumn.ReadOnly = true;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.splitContainerControl1);
            this.panelControl1.Controls.Add(this.groupCompanyInfo);
            this.panelControl1.Controls.Add(this.groupAspNetUser);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.MinimumSize = new System.Drawing.Size(800, 600);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1118, 664);
            this.panelControl1.TabIndex = 0;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(5, 220);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.tabControlData);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.memoLog);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1112, 439);
            this.splitContainerControl1.SplitterPosition = 125;
            this.splitContainerControl1.TabIndex = 21;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // tabControlData
            // 
            this.tabControlData.AppearancePage.Header.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlData.AppearancePage.Header.Options.UseFont = true;
            this.tabControlData.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControlData.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControlData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlData.Location = new System.Drawing.Point(0, 0);
            this.tabControlData.Name = "tabControlData";
            this.tabControlData.SelectedTabPage = this.tabPageMasterData;
            this.tabControlData.Size = new System.Drawing.Size(1112, 309);
            this.tabControlData.TabIndex = 0;
            this.tabControlData.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageMasterData,
            this.tabPageTransaction,
            this.tabPageOthers});
            // 
            // tabPageMasterData
            // 
            this.tabPageMasterData.Controls.Add(this.tabControlMasterData);
            this.tabPageMasterData.Controls.Add(this.sbtnUncheckAllMasterData);
            this.tabPageMasterData.Controls.Add(this.sbtnCheckAllMasterData);
            this.tabPageMasterData.Controls.Add(this.sbtnMigrateMasterData);
            this.tabPageMasterData.Controls.Add(this.panelControl4);
            this.tabPageMasterData.Name = "tabPageMasterData";
            this.tabPageMasterData.Size = new System.Drawing.Size(1106, 281);
            this.tabPageMasterData.Text = "1. Maintenance";
            // 
            // tabControlMasterData
            // 
            this.tabControlMasterData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlMasterData.AppearancePage.Header.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlMasterData.AppearancePage.Header.Options.UseFont = true;
            this.tabControlMasterData.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControlMasterData.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControlMasterData.Location = new System.Drawing.Point(2, 52);
            this.tabControlMasterData.Name = "tabControlMasterData";
            this.tabControlMasterData.SelectedTabPage = this.tabPageCompanyProfile;
            this.tabControlMasterData.Size = new System.Drawing.Size(1102, 229);
            this.tabControlMasterData.TabIndex = 3;
            this.tabControlMasterData.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageCompanyProfile,
            this.tabPageDepartment,
            this.tabPageBank,
            this.tabPageEPF,
            this.tabPageAllowance,
            this.tabPageDeduction,
            this.tabPageLeaveType,
            this.tabPageLeaveGroup,
            this.tabPageEmployee});
            // 
            // tabPageCompanyProfile
            // 
            this.tabPageCompanyProfile.Controls.Add(this.grdCompanyProfile);
            this.tabPageCompanyProfile.Name = "tabPageCompanyProfile";
            this.tabPageCompanyProfile.Size = new System.Drawing.Size(1096, 201);
            this.tabPageCompanyProfile.Text = "Company Profile";
            // 
            // tabPageDepartment
            // 
            this.tabPageDepartment.Controls.Add(this.grdDepartment);
            this.tabPageDepartment.Name = "tabPageDepartment";
            this.tabPageDepartment.Size = new System.Drawing.Size(1009, 222);
            this.tabPageDepartment.Text = "Department";
            // 
            // grdDepartment
            // 
            this.grdDepartment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDepartment.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdDepartment.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdDepartment.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdDepartment.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdDepartment.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grdDepartment.Location = new System.Drawing.Point(0, 0);
            this.grdDepartment.MainView = this.gvDepartment;
            this.grdDepartment.Name = "grdDepartment";
            this.grdDepartment.Size = new System.Drawing.Size(1009, 222);
            this.grdDepartment.TabIndex = 25;
            this.grdDepartment.Tag = "";
            this.grdDepartment.UseEmbeddedNavigator = true;
            this.grdDepartment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDepartment,
            this.gridView7});
            // 
            // gvDepartment
            // 
            this.gvDepartment.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvDepartment.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn211,
            this.gridColumn212,
            this.gridColumn1,
            this.gridColumn213,
            this.gridColumn214,
            this.gridColumn164});
            this.gvDepartment.GridControl = this.grdDepartment;
            this.gvDepartment.Name = "gvDepartment";
            this.gvDepartment.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDepartment.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn211
            // 
            this.gridColumn211.FieldName = "SELECT";
            this.gridColumn211.Name = "gridColumn211";
            this.gridColumn211.OptionsColumn.ShowCaption = false;
            this.gridColumn211.Visible = true;
            this.gridColumn211.VisibleIndex = 0;
            this.gridColumn211.Width = 160;
            // 
            // gridColumn212
            // 
            this.gridColumn212.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridColumn212.AppearanceCell.Options.UseBackColor = true;
            this.gridColumn212.Caption = "Status";
            this.gridColumn212.FieldName = "ADDUPDATE";
            this.gridColumn212.Name = "gridColumn212";
            this.gridColumn212.OptionsColumn.AllowEdit = false;
            this.gridColumn212.OptionsColumn.ReadOnly = true;
            this.gridColumn212.Visible = true;
            this.gridColumn212.VisibleIndex = 1;
            this.gridColumn212.Width = 138;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Existing Code";
            this.gridColumn1.FieldName = "EXISTINGCODE";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 2;
            this.gridColumn1.Width = 192;
            // 
            // gridColumn213
            // 
            this.gridColumn213.Caption = "Code";
            this.gridColumn213.FieldName = "DEPTCODE";
            this.gridColumn213.Name = "gridColumn213";
            this.gridColumn213.OptionsColumn.AllowEdit = false;
            this.gridColumn213.OptionsColumn.ReadOnly = true;
            this.gridColumn213.Visible = true;
            this.gridColumn213.VisibleIndex = 3;
            this.gridColumn213.Width = 402;
            // 
            // gridColumn214
            // 
            this.gridColumn214.Caption = "Description";
            this.gridColumn214.FieldName = "DESCRIPTION";
            this.gridColumn214.Name = "gridColumn214";
            this.gridColumn214.OptionsColumn.AllowEdit = false;
            this.gridColumn214.OptionsColumn.ReadOnly = true;
            this.gridColumn214.Visible = true;
            this.gridColumn214.VisibleIndex = 4;
            this.gridColumn214.Width = 410;
            // 
            // gridColumn164
            // 
            this.gridColumn164.Caption = "Error Message";
            this.gridColumn164.FieldName = "ErrorMessage";
            this.gridColumn164.Name = "gridColumn164";
            this.gridColumn164.OptionsColumn.AllowEdit = false;
            this.gridColumn164.OptionsColumn.ReadOnly = true;
            // 
            // gridView7
            // 
            this.gridView7.GridControl = this.grdDepartment;
            this.gridView7.Name = "gridView7";
            // 
            // tabPageBank
            // 
            this.tabPageBank.Controls.Add(this.grdBank);
            this.tabPageBank.Name = "tabPageBank";
            this.tabPageBank.Size = new System.Drawing.Size(1009, 222);
            this.tabPageBank.Text = "Bank";
            // 
            // grdBank
            // 
            this.grdBank.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdBank.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdBank.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdBank.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdBank.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdBank.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grdBank.Location = new System.Drawing.Point(0, 0);
            this.grdBank.MainView = this.gvBank;
            this.grdBank.Name = "grdBank";
            this.grdBank.Size = new System.Drawing.Size(1009, 222);
            this.grdBank.TabIndex = 26;
            this.grdBank.Tag = "";
            this.grdBank.UseEmbeddedNavigator = true;
            this.grdBank.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBank,
            this.gridView5});
            // 
            // gvBank
            // 
            this.gvBank.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvBank.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn9,
            this.gridColumn10,
            this.gridColumn13,
            this.gridColumn11,
            this.gridColumn12,
            this.gridColumn166});
            this.gvBank.GridControl = this.grdBank;
            this.gvBank.Name = "gvBank";
            this.gvBank.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvBank.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn9
            // 
            this.gridColumn9.FieldName = "SELECT";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.OptionsColumn.ShowCaption = false;
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 0;
            this.gridColumn9.Width = 160;
            // 
            // gridColumn10
            // 
            this.gridColumn10.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridColumn10.AppearanceCell.Options.UseBackColor = true;
            this.gridColumn10.Caption = "Status";
            this.gridColumn10.FieldName = "ADDUPDATE";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.OptionsColumn.AllowEdit = false;
            this.gridColumn10.OptionsColumn.ReadOnly = true;
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 1;
            this.gridColumn10.Width = 191;
            // 
            // gridColumn13
            // 
            this.gridColumn13.Caption = "Existing Code";
            this.gridColumn13.FieldName = "EXISTINGCODE";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 2;
            this.gridColumn13.Width = 184;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "Code";
            this.gridColumn11.FieldName = "BANKCODE";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.OptionsColumn.AllowEdit = false;
            this.gridColumn11.OptionsColumn.ReadOnly = true;
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 3;
            this.gridColumn11.Width = 381;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "Description";
            this.gridColumn12.FieldName = "BANKNAME";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.OptionsColumn.AllowEdit = false;
            this.gridColumn12.OptionsColumn.ReadOnly = true;
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 4;
            this.gridColumn12.Width = 386;
            // 
            // gridColumn166
            // 
            this.gridColumn166.Caption = "Error Message";
            this.gridColumn166.FieldName = "ErrorMessage";
            this.gridColumn166.Name = "gridColumn166";
            this.gridColumn166.OptionsColumn.AllowEdit = false;
            this.gridColumn166.OptionsColumn.ReadOnly = true;
            // 
            // gridView5
            // 
            this.gridView5.GridControl = this.grdBank;
            this.gridView5.Name = "gridView5";
            // 
            // tabPageEPF
            // 
            this.tabPageEPF.Controls.Add(this.grdEPF);
            this.tabPageEPF.Name = "tabPageEPF";
            this.tabPageEPF.Size = new System.Drawing.Size(1009, 222);
            this.tabPageEPF.Text = "EPF";
            // 
            // grdEPF
            // 
            this.grdEPF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdEPF.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdEPF.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdEPF.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdEPF.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdEPF.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grdEPF.Location = new System.Drawing.Point(0, 0);
            this.grdEPF.MainView = this.gvEPF;
            this.grdEPF.Name = "grdEPF";
            this.grdEPF.Size = new System.Drawing.Size(1009, 222);
            this.grdEPF.TabIndex = 27;
            this.grdEPF.Tag = "";
            this.grdEPF.UseEmbeddedNavigator = true;
            this.grdEPF.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvEPF,
            this.gridView4});
            // 
            // gvEPF
            // 
            this.gvEPF.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvEPF.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn14,
            this.gridColumn15,
            this.gridColumn18,
            this.gridColumn16,
            this.gridColumn17,
            this.gridColumn26,
            this.gridColumn25,
            this.gridColumn24,
            this.gridColumn23,
            this.gridColumn167});
            this.gvEPF.GridControl = this.grdEPF;
            this.gvEPF.Name = "gvEPF";
            this.gvEPF.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvEPF.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn14
            // 
            this.gridColumn14.FieldName = "SELECT";
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.OptionsColumn.ShowCaption = false;
            this.gridColumn14.Visible = true;
            this.gridColumn14.VisibleIndex = 0;
            this.gridColumn14.Width = 108;
            // 
            // gridColumn15
            // 
            this.gridColumn15.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridColumn15.AppearanceCell.Options.UseBackColor = true;
            this.gridColumn15.Caption = "Status";
            this.gridColumn15.FieldName = "ADDUPDATE";
            this.gridColumn15.Name = "gridColumn15";
            this.gridColumn15.OptionsColumn.AllowEdit = false;
            this.gridColumn15.OptionsColumn.ReadOnly = true;
            this.gridColumn15.Visible = true;
            this.gridColumn15.VisibleIndex = 1;
            this.gridColumn15.Width = 147;
            // 
            // gridColumn18
            // 
            this.gridColumn18.Caption = "Existing Code";
            this.gridColumn18.FieldName = "EXISTINGCODE";
            this.gridColumn18.Name = "gridColumn18";
            this.gridColumn18.Visible = true;
            this.gridColumn18.VisibleIndex = 2;
            this.gridColumn18.Width = 140;
            // 
            // gridColumn16
            // 
            this.gridColumn16.Caption = "Code";
            this.gridColumn16.FieldName = "EPFCODE";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.OptionsColumn.AllowEdit = false;
            this.gridColumn16.OptionsColumn.ReadOnly = true;
            this.gridColumn16.Visible = true;
            this.gridColumn16.VisibleIndex = 3;
            this.gridColumn16.Width = 153;
            // 
            // gridColumn17
            // 
            this.gridColumn17.Caption = "Description";
            this.gridColumn17.FieldName = "DESCRIPTION";
            this.gridColumn17.Name = "gridColumn17";
            this.gridColumn17.OptionsColumn.AllowEdit = false;
            this.gridColumn17.OptionsColumn.ReadOnly = true;
            this.gridColumn17.Visible = true;
            this.gridColumn17.VisibleIndex = 4;
            this.gridColumn17.Width = 204;
            // 
            // gridColumn26
            // 
            this.gridColumn26.Caption = "Employee Rate";
            this.gridColumn26.FieldName = "EMPLOYEESHARE";
            this.gridColumn26.Name = "gridColumn26";
            this.gridColumn26.OptionsColumn.AllowEdit = false;
            this.gridColumn26.OptionsColumn.ReadOnly = true;
            this.gridColumn26.Visible = true;
            this.gridColumn26.VisibleIndex = 5;
            this.gridColumn26.Width = 111;
            // 
            // gridColumn25
            // 
            this.gridColumn25.Caption = "Employer Rate (<= 5000)";
            this.gridColumn25.FieldName = "EMPLOYERSHARE";
            this.gridColumn25.Name = "gridColumn25";
            this.gridColumn25.OptionsColumn.AllowEdit = false;
            this.gridColumn25.OptionsColumn.ReadOnly = true;
            this.gridColumn25.Visible = true;
            this.gridColumn25.VisibleIndex = 6;
            this.gridColumn25.Width = 153;
            // 
            // gridColumn24
            // 
            this.gridColumn24.Caption = "Employee Rate Type";
            this.gridColumn24.FieldName = "EMPLOYEESHARETYPE";
            this.gridColumn24.Name = "gridColumn24";
            this.gridColumn24.OptionsColumn.AllowEdit = false;
            this.gridColumn24.OptionsColumn.ReadOnly = true;
            this.gridColumn24.Visible = true;
            this.gridColumn24.VisibleIndex = 7;
            this.gridColumn24.Width = 131;
            // 
            // gridColumn23
            // 
            this.gridColumn23.Caption = "Employer Rate (> 5000)";
            this.gridColumn23.FieldName = "EMPLOYERSHARETYPE";
            this.gridColumn23.Name = "gridColumn23";
            this.gridColumn23.OptionsColumn.AllowEdit = false;
            this.gridColumn23.OptionsColumn.ReadOnly = true;
            this.gridColumn23.Visible = true;
            this.gridColumn23.VisibleIndex = 8;
            this.gridColumn23.Width = 155;
            // 
            // gridColumn167
            // 
            this.gridColumn167.Caption = "Error Message";
            this.gridColumn167.FieldName = "ErrorMessage";
            this.gridColumn167.Name = "gridColumn167";
            this.gridColumn167.OptionsColumn.AllowEdit = false;
            this.gridColumn167.OptionsColumn.ReadOnly = true;
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.grdEPF;
            this.gridView4.Name = "gridView4";
            // 
            // tabPageAllowance
            // 
            this.tabPageAllowance.Controls.Add(this.grdAllowance);
            this.tabPageAllowance.Name = "tabPageAllowance";
            this.tabPageAllowance.Size = new System.Drawing.Size(1009, 222);
            this.tabPageAllowance.Text = "Allowance";
            // 
            // grdAllowance
            // 
            this.grdAllowance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAllowance.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdAllowance.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdAllowance.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdAllowance.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdAllowance.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grdAllowance.Location = new System.Drawing.Point(0, 0);
            this.grdAllowance.MainView = this.gvAllowance;
            this.grdAllowance.Name = "grdAllowance";
            this.grdAllowance.Size = new System.Drawing.Size(1009, 222);
            this.grdAllowance.TabIndex = 26;
            this.grdAllowance.Tag = "";
            this.grdAllowance.UseEmbeddedNavigator = true;
            this.grdAllowance.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAllowance,
            this.gridView3});
            // 
            // gvAllowance
            // 
            this.gvAllowance.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvAllowance.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn19,
            this.gridColumn20,
            this.gridColumn27,
            this.gridColumn21,
            this.gridColumn22,
            this.gridColumn35,
            this.gridColumn34,
            this.gridColumn33,
            this.gridColumn32,
            this.gridColumn31,
            this.gridColumn168});
            this.gvAllowance.GridControl = this.grdAllowance;
            this.gvAllowance.Name = "gvAllowance";
            this.gvAllowance.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvAllowance.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn19
            // 
            this.gridColumn19.FieldName = "SELECT";
            this.gridColumn19.Name = "gridColumn19";
            this.gridColumn19.OptionsColumn.ShowCaption = false;
            this.gridColumn19.Visible = true;
            this.gridColumn19.VisibleIndex = 0;
            this.gridColumn19.Width = 99;
            // 
            // gridColumn20
            // 
            this.gridColumn20.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridColumn20.AppearanceCell.Options.UseBackColor = true;
            this.gridColumn20.Caption = "Status";
            this.gridColumn20.FieldName = "ADDUPDATE";
            this.gridColumn20.Name = "gridColumn20";
            this.gridColumn20.OptionsColumn.AllowEdit = false;
            this.gridColumn20.OptionsColumn.ReadOnly = true;
            this.gridColumn20.Visible = true;
            this.gridColumn20.VisibleIndex = 1;
            this.gridColumn20.Width = 123;
            // 
            // gridColumn27
            // 
            this.gridColumn27.Caption = "Existing Code";
            this.gridColumn27.FieldName = "EXISTINGCODE";
            this.gridColumn27.Name = "gridColumn27";
            this.gridColumn27.Visible = true;
            this.gridColumn27.VisibleIndex = 2;
            this.gridColumn27.Width = 105;
            // 
            // gridColumn21
            // 
            this.gridColumn21.Caption = "Code";
            this.gridColumn21.FieldName = "CODE";
            this.gridColumn21.Name = "gridColumn21";
            this.gridColumn21.OptionsColumn.AllowEdit = false;
            this.gridColumn21.OptionsColumn.ReadOnly = true;
            this.gridColumn21.Visible = true;
            this.gridColumn21.VisibleIndex = 3;
            this.gridColumn21.Width = 219;
            // 
            // gridColumn22
            // 
            this.gridColumn22.Caption = "Description";
            this.gridColumn22.FieldName = "DESCRIPTION";
            this.gridColumn22.Name = "gridColumn22";
            this.gridColumn22.OptionsColumn.AllowEdit = false;
            this.gridColumn22.OptionsColumn.ReadOnly = true;
            this.gridColumn22.Visible = true;
            this.gridColumn22.VisibleIndex = 4;
            this.gridColumn22.Width = 219;
            // 
            // gridColumn35
            // 
            this.gridColumn35.Caption = "AMOUNT";
            this.gridColumn35.FieldName = "AMOUNT";
            this.gridColumn35.Name = "gridColumn35";
            this.gridColumn35.OptionsColumn.AllowEdit = false;
            this.gridColumn35.OptionsColumn.ReadOnly = true;
            this.gridColumn35.Visible = true;
            this.gridColumn35.VisibleIndex = 5;
            this.gridColumn35.Width = 105;
            // 
            // gridColumn34
            // 
            this.gridColumn34.Caption = "Pay EPF";
            this.gridColumn34.FieldName = "EPF";
            this.gridColumn34.Name = "gridColumn34";
            this.gridColumn34.OptionsColumn.AllowEdit = false;
            this.gridColumn34.OptionsColumn.ReadOnly = true;
            this.gridColumn34.Visible = true;
            this.gridColumn34.VisibleIndex = 6;
            this.gridColumn34.Width = 105;
            // 
            // gridColumn33
            // 
            this.gridColumn33.Caption = "Pay SOCSO";
            this.gridColumn33.FieldName = "SOCSO";
            this.gridColumn33.Name = "gridColumn33";
            this.gridColumn33.OptionsColumn.AllowEdit = false;
            this.gridColumn33.OptionsColumn.ReadOnly = true;
            this.gridColumn33.Visible = true;
            this.gridColumn33.VisibleIndex = 7;
            this.gridColumn33.Width = 105;
            // 
            // gridColumn32
            // 
            this.gridColumn32.Caption = "Pay Tax";
            this.gridColumn32.FieldName = "TAX";
            this.gridColumn32.Name = "gridColumn32";
            this.gridColumn32.OptionsColumn.AllowEdit = false;
            this.gridColumn32.OptionsColumn.ReadOnly = true;
            this.gridColumn32.Visible = true;
            this.gridColumn32.VisibleIndex = 8;
            this.gridColumn32.Width = 92;
            // 
            // gridColumn31
            // 
            this.gridColumn31.Caption = "Tax Exempted Rule";
            this.gridColumn31.FieldName = "TAXEXEMPTEDRULE";
            this.gridColumn31.Name = "gridColumn31";
            this.gridColumn31.OptionsColumn.AllowEdit = false;
            this.gridColumn31.OptionsColumn.ReadOnly = true;
            this.gridColumn31.Visible = true;
            this.gridColumn31.VisibleIndex = 9;
            this.gridColumn31.Width = 130;
            // 
            // gridColumn168
            // 
            this.gridColumn168.Caption = "Error Message";
            this.gridColumn168.FieldName = "ErrorMessage";
            this.gridColumn168.Name = "gridColumn168";
            this.gridColumn168.OptionsColumn.AllowEdit = false;
            this.gridColumn168.OptionsColumn.ReadOnly = true;
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.grdAllowance;
            this.gridView3.Name = "gridView3";
            // 
            // tabPageDeduction
            // 
            this.tabPageDeduction.Controls.Add(this.grdDeduction);
            this.tabPageDeduction.Name = "tabPageDeduction";
            this.tabPageDeduction.Size = new System.Drawing.Size(1009, 222);
            this.tabPageDeduction.Text = "Deduction";
            // 
            // grdDeduction
            // 
            this.grdDeduction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDeduction.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdDeduction.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdDeduction.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdDeduction.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdDeduction.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grdDeduction.Location = new System.Drawing.Point(0, 0);
            this.grdDeduction.MainView = this.gvDeduction;
            this.grdDeduction.Name = "grdDeduction";
            this.grdDeduction.Size = new System.Drawing.Size(1009, 222);
            this.grdDeduction.TabIndex = 27;
            this.grdDeduction.Tag = "";
            this.grdDeduction.UseEmbeddedNavigator = true;
            this.grdDeduction.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDeduction,
            this.gridView2});
            // 
            // gvDeduction
            // 
            this.gvDeduction.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvDeduction.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn28,
            this.gridColumn29,
            this.gridColumn42,
            this.gridColumn30,
            this.gridColumn36,
            this.gridColumn37,
            this.gridColumn38,
            this.gridColumn39,
            this.gridColumn40,
            this.gridColumn169});
            this.gvDeduction.GridControl = this.grdDeduction;
            this.gvDeduction.Name = "gvDeduction";
            this.gvDeduction.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDeduction.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn28
            // 
            this.gridColumn28.FieldName = "SELECT";
            this.gridColumn28.Name = "gridColumn28";
            this.gridColumn28.OptionsColumn.ShowCaption = false;
            this.gridColumn28.Visible = true;
            this.gridColumn28.VisibleIndex = 0;
            this.gridColumn28.Width = 108;
            // 
            // gridColumn29
            // 
            this.gridColumn29.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridColumn29.AppearanceCell.Options.UseBackColor = true;
            this.gridColumn29.Caption = "Status";
            this.gridColumn29.FieldName = "ADDUPDATE";
            this.gridColumn29.Name = "gridColumn29";
            this.gridColumn29.OptionsColumn.AllowEdit = false;
            this.gridColumn29.OptionsColumn.ReadOnly = true;
            this.gridColumn29.Visible = true;
            this.gridColumn29.VisibleIndex = 1;
            this.gridColumn29.Width = 220;
            // 
            // gridColumn42
            // 
            this.gridColumn42.Caption = "Existing Code";
            this.gridColumn42.FieldName = "EXISTINGCODE";
            this.gridColumn42.Name = "gridColumn42";
            this.gridColumn42.Visible = true;
            this.gridColumn42.VisibleIndex = 2;
            this.gridColumn42.Width = 118;
            // 
            // gridColumn30
            // 
            this.gridColumn30.Caption = "Code";
            this.gridColumn30.FieldName = "CODE";
            this.gridColumn30.Name = "gridColumn30";
            this.gridColumn30.OptionsColumn.AllowEdit = false;
            this.gridColumn30.OptionsColumn.ReadOnly = true;
            this.gridColumn30.Visible = true;
            this.gridColumn30.VisibleIndex = 3;
            this.gridColumn30.Width = 153;
            // 
            // gridColumn36
            // 
            this.gridColumn36.Caption = "Description";
            this.gridColumn36.FieldName = "DESCRIPTION";
            this.gridColumn36.Name = "gridColumn36";
            this.gridColumn36.OptionsColumn.AllowEdit = false;
            this.gridColumn36.OptionsColumn.ReadOnly = true;
            this.gridColumn36.Visible = true;
            this.gridColumn36.VisibleIndex = 4;
            this.gridColumn36.Width = 200;
            // 
            // gridColumn37
            // 
            this.gridColumn37.Caption = "AMOUNT";
            this.gridColumn37.FieldName = "AMOUNT";
            this.gridColumn37.Name = "gridColumn37";
            this.gridColumn37.OptionsColumn.AllowEdit = false;
            this.gridColumn37.OptionsColumn.ReadOnly = true;
            this.gridColumn37.Visible = true;
            this.gridColumn37.VisibleIndex = 5;
            this.gridColumn37.Width = 123;
            // 
            // gridColumn38
            // 
            this.gridColumn38.Caption = "Pay EPF";
            this.gridColumn38.FieldName = "EPF";
            this.gridColumn38.Name = "gridColumn38";
            this.gridColumn38.OptionsColumn.AllowEdit = false;
            this.gridColumn38.OptionsColumn.ReadOnly = true;
            this.gridColumn38.Visible = true;
            this.gridColumn38.VisibleIndex = 6;
            this.gridColumn38.Width = 123;
            // 
            // gridColumn39
            // 
            this.gridColumn39.Caption = "Pay SOCSO";
            this.gridColumn39.FieldName = "SOCSO";
            this.gridColumn39.Name = "gridColumn39";
            this.gridColumn39.OptionsColumn.AllowEdit = false;
            this.gridColumn39.OptionsColumn.ReadOnly = true;
            this.gridColumn39.Visible = true;
            this.gridColumn39.VisibleIndex = 7;
            this.gridColumn39.Width = 123;
            // 
            // gridColumn40
            // 
            this.gridColumn40.Caption = "Pay Tax";
            this.gridColumn40.FieldName = "TAX";
            this.gridColumn40.Name = "gridColumn40";
            this.gridColumn40.OptionsColumn.AllowEdit = false;
            this.gridColumn40.OptionsColumn.ReadOnly = true;
            this.gridColumn40.Visible = true;
            this.gridColumn40.VisibleIndex = 8;
            this.gridColumn40.Width = 134;
            // 
            // gridColumn169
            // 
            this.gridColumn169.Caption = "Error Message";
            this.gridColumn169.FieldName = "ErrorMessage";
            this.gridColumn169.Name = "gridColumn169";
            this.gridColumn169.OptionsColumn.AllowEdit = false;
            this.gridColumn169.OptionsColumn.ReadOnly = true;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.grdDeduction;
            this.gridView2.Name = "gridView2";
            // 
            // tabPageLeaveType
            // 
            this.tabPageLeaveType.Controls.Add(this.grdLeaveType);
            this.tabPageLeaveType.Name = "tabPageLeaveType";
            this.tabPageLeaveType.Size = new System.Drawing.Size(1009, 222);
            this.tabPageLeaveType.Text = "Leave Type";
            // 
            // grdLeaveType
            // 
            this.grdLeaveType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdLeaveType.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdLeaveType.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdLeaveType.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdLeaveType.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdLeaveType.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grdLeaveType.Location = new System.Drawing.Point(0, 0);
            this.grdLeaveType.MainView = this.gvLeaveType;
            this.grdLeaveType.Name = "grdLeaveType";
            this.grdLeaveType.Size = new System.Drawing.Size(1009, 222);
            this.grdLeaveType.TabIndex = 26;
            this.grdLeaveType.Tag = "";
            this.grdLeaveType.UseEmbeddedNavigator = true;
            this.grdLeaveType.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLeaveType,
            this.gridView12});
            // 
            // gvLeaveType
            // 
            this.gvLeaveType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvLeaveType.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn112,
            this.gridColumn113,
            this.gridColumn114,
            this.gridColumn115,
            this.gridColumn116,
            this.gridColumn170});
            this.gvLeaveType.GridControl = this.grdLeaveType;
            this.gvLeaveType.Name = "gvLeaveType";
            this.gvLeaveType.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvLeaveType.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn112
            // 
            this.gridColumn112.FieldName = "SELECT";
            this.gridColumn112.Name = "gridColumn112";
            this.gridColumn112.OptionsColumn.ShowCaption = false;
            this.gridColumn112.Visible = true;
            this.gridColumn112.VisibleIndex = 0;
            this.gridColumn112.Width = 160;
            // 
            // gridColumn113
            // 
            this.gridColumn113.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridColumn113.AppearanceCell.Options.UseBackColor = true;
            this.gridColumn113.Caption = "Status";
            this.gridColumn113.FieldName = "ADDUPDATE";
            this.gridColumn113.Name = "gridColumn113";
            this.gridColumn113.OptionsColumn.AllowEdit = false;
            this.gridColumn113.OptionsColumn.ReadOnly = true;
            this.gridColumn113.Visible = true;
            this.gridColumn113.VisibleIndex = 1;
            this.gridColumn113.Width = 138;
            // 
            // gridColumn114
            // 
            this.gridColumn114.Caption = "Existing Code";
            this.gridColumn114.FieldName = "EXISTINGCODE";
            this.gridColumn114.Name = "gridColumn114";
            this.gridColumn114.Visible = true;
            this.gridColumn114.VisibleIndex = 2;
            this.gridColumn114.Width = 192;
            // 
            // gridColumn115
            // 
            this.gridColumn115.Caption = "Code";
            this.gridColumn115.FieldName = "LEAVETYPE";
            this.gridColumn115.Name = "gridColumn115";
            this.gridColumn115.OptionsColumn.AllowEdit = false;
            this.gridColumn115.OptionsColumn.ReadOnly = true;
            this.gridColumn115.Visible = true;
            this.gridColumn115.VisibleIndex = 3;
            this.gridColumn115.Width = 402;
            // 
            // gridColumn116
            // 
            this.gridColumn116.Caption = "Description";
            this.gridColumn116.FieldName = "DESCRIPTION";
            this.gridColumn116.Name = "gridColumn116";
            this.gridColumn116.OptionsColumn.AllowEdit = false;
            this.gridColumn116.OptionsColumn.ReadOnly = true;
            this.gridColumn116.Visible = true;
            this.gridColumn116.VisibleIndex = 4;
            this.gridColumn116.Width = 410;
            // 
            // gridColumn170
            // 
            this.gridColumn170.Caption = "Error Message";
            this.gridColumn170.FieldName = "ErrorMessage";
            this.gridColumn170.Name = "gridColumn170";
            this.gridColumn170.OptionsColumn.AllowEdit = false;
            this.gridColumn170.OptionsColumn.ReadOnly = true;
            // 
            // gridView12
            // 
            this.gridView12.GridControl = this.grdLeaveType;
            this.gridView12.Name = "gridView12";
            // 
            // tabPageLeaveGroup
            // 
            this.tabPageLeaveGroup.Controls.Add(this.grdLeaveGroup);
            this.tabPageLeaveGroup.Name = "tabPageLeaveGroup";
            this.tabPageLeaveGroup.Size = new System.Drawing.Size(1009, 222);
            this.tabPageLeaveGroup.Text = "Leave Group";
            // 
            // tabPageEmployee
            // 
            this.tabPageEmployee.Controls.Add(this.grdEmployee);
            this.tabPageEmployee.Name = "tabPageEmployee";
            this.tabPageEmployee.Size = new System.Drawing.Size(1009, 222);
            this.tabPageEmployee.Text = "Employee";
            // 
            // sbtnUncheckAllMasterData
            // 
            this.sbtnUncheckAllMasterData.Location = new System.Drawing.Point(289, 11);
            this.sbtnUncheckAllMasterData.Name = "sbtnUncheckAllMasterData";
            this.sbtnUncheckAllMasterData.Size = new System.Drawing.Size(144, 23);
            this.sbtnUncheckAllMasterData.TabIndex = 2;
            this.sbtnUncheckAllMasterData.Text = "Uncheck All Master Data";
            this.sbtnUncheckAllMasterData.Click += new System.EventHandler(this.sbtnUncheckAllMasterData_Click);
            // 
            // sbtnCheckAllMasterData
            // 
            this.sbtnCheckAllMasterData.Location = new System.Drawing.Point(150, 11);
            this.sbtnCheckAllMasterData.Name = "sbtnCheckAllMasterData";
            this.sbtnCheckAllMasterData.Size = new System.Drawing.Size(133, 23);
            this.sbtnCheckAllMasterData.TabIndex = 1;
            this.sbtnCheckAllMasterData.Text = "Check All Master Data";
            this.sbtnCheckAllMasterData.Click += new System.EventHandler(this.sbtnCheckAllMasterData_Click);
            // 
            // sbtnMigrateMasterData
            // 
            this.sbtnMigrateMasterData.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.sbtnMigrateMasterData.Appearance.Options.UseForeColor = true;
            this.sbtnMigrateMasterData.Location = new System.Drawing.Point(6, 11);
            this.sbtnMigrateMasterData.Name = "sbtnMigrateMasterData";
            this.sbtnMigrateMasterData.Size = new System.Drawing.Size(138, 23);
            this.sbtnMigrateMasterData.TabIndex = 0;
            this.sbtnMigrateMasterData.Text = "Migrate";
            this.sbtnMigrateMasterData.Click += new System.EventHandler(this.sbtnMigrateMasterData_Click);
            // 
            // panelControl4
            // 
            this.panelControl4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl4.Location = new System.Drawing.Point(0, 44);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(1106, 1);
            this.panelControl4.TabIndex = 21;
            // 
            // tabPageTransaction
            // 
            this.tabPageTransaction.Controls.Add(this.tabControlTransaction);
            this.tabPageTransaction.Controls.Add(this.sbtnUncheckAllTransaction);
            this.tabPageTransaction.Controls.Add(this.sbtnCheckAllTransaction);
            this.tabPageTransaction.Controls.Add(this.sbtnMigrateTransaction);
            this.tabPageTransaction.Controls.Add(this.panelControl6);
            this.tabPageTransaction.Name = "tabPageTransaction";
            this.tabPageTransaction.Size = new System.Drawing.Size(1019, 302);
            this.tabPageTransaction.Text = "2. Transaction";
            // 
            // tabControlTransaction
            // 
            this.tabControlTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlTransaction.AppearancePage.Header.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlTransaction.AppearancePage.Header.Options.UseFont = true;
            this.tabControlTransaction.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControlTransaction.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControlTransaction.Location = new System.Drawing.Point(2, 52);
            this.tabControlTransaction.Name = "tabControlTransaction";
            this.tabControlTransaction.SelectedTabPage = this.tabPagePRTrans;
            this.tabControlTransaction.Size = new System.Drawing.Size(1015, 245);
            this.tabControlTransaction.TabIndex = 26;
            this.tabControlTransaction.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageLeaveTrans,
            this.tabPagePRTrans,
            this.tabPagePreviousPRTrans,
            this.tabPageLoan});
            // 
            // tabPagePRTrans
            // 
            this.tabPagePRTrans.Controls.Add(this.grdPRTrans);
            this.tabPagePRTrans.Name = "tabPagePRTrans";
            this.tabPagePRTrans.Size = new System.Drawing.Size(1009, 217);
            this.tabPagePRTrans.Text = "Payroll Transaction";
            // 
            // tabPageLeaveTrans
            // 
            this.tabPageLeaveTrans.Controls.Add(this.grdLeaveTrans);
            this.tabPageLeaveTrans.Name = "tabPageLeaveTrans";
            this.tabPageLeaveTrans.Size = new System.Drawing.Size(1009, 217);
            this.tabPageLeaveTrans.Text = "Leave Record";
            // 
            // grdLeaveTrans
            // 
            this.grdLeaveTrans.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdLeaveTrans.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdLeaveTrans.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdLeaveTrans.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdLeaveTrans.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdLeaveTrans.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grdLeaveTrans.Location = new System.Drawing.Point(0, 0);
            this.grdLeaveTrans.MainView = this.gvLeaveTrans;
            this.grdLeaveTrans.Name = "grdLeaveTrans";
            this.grdLeaveTrans.Size = new System.Drawing.Size(1009, 217);
            this.grdLeaveTrans.TabIndex = 27;
            this.grdLeaveTrans.Tag = "";
            this.grdLeaveTrans.UseEmbeddedNavigator = true;
            this.grdLeaveTrans.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLeaveTrans,
            this.gridView13});
            // 
            // gvLeaveTrans
            // 
            this.gvLeaveTrans.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvLeaveTrans.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn126,
            this.gridColumn127,
            this.gridColumn129,
            this.gridColumn131,
            this.gridColumn130,
            this.gridColumn133,
            this.gridColumn134,
            this.gridColumn178});
            this.gvLeaveTrans.GridControl = this.grdLeaveTrans;
            this.gvLeaveTrans.Name = "gvLeaveTrans";
            this.gvLeaveTrans.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvLeaveTrans.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn126
            // 
            this.gridColumn126.FieldName = "SELECT";
            this.gridColumn126.Name = "gridColumn126";
            this.gridColumn126.OptionsColumn.ShowCaption = false;
            this.gridColumn126.Visible = true;
            this.gridColumn126.VisibleIndex = 0;
            this.gridColumn126.Width = 130;
            // 
            // gridColumn127
            // 
            this.gridColumn127.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridColumn127.AppearanceCell.Options.UseBackColor = true;
            this.gridColumn127.Caption = "Status";
            this.gridColumn127.FieldName = "ADDUPDATE";
            this.gridColumn127.Name = "gridColumn127";
            this.gridColumn127.OptionsColumn.AllowEdit = false;
            this.gridColumn127.OptionsColumn.ReadOnly = true;
            this.gridColumn127.Visible = true;
            this.gridColumn127.VisibleIndex = 1;
            this.gridColumn127.Width = 112;
            // 
            // gridColumn129
            // 
            this.gridColumn129.Caption = "Employee No";
            this.gridColumn129.FieldName = "EMPNO";
            this.gridColumn129.Name = "gridColumn129";
            this.gridColumn129.OptionsColumn.AllowEdit = false;
            this.gridColumn129.OptionsColumn.ReadOnly = true;
            this.gridColumn129.Visible = true;
            this.gridColumn129.VisibleIndex = 2;
            this.gridColumn129.Width = 151;
            // 
            // gridColumn131
            // 
            this.gridColumn131.Caption = "Leave Type";
            this.gridColumn131.FieldName = "LEAVETYPE";
            this.gridColumn131.Name = "gridColumn131";
            this.gridColumn131.OptionsColumn.AllowEdit = false;
            this.gridColumn131.OptionsColumn.ReadOnly = true;
            this.gridColumn131.Visible = true;
            this.gridColumn131.VisibleIndex = 4;
            this.gridColumn131.Width = 125;
            // 
            // gridColumn130
            // 
            this.gridColumn130.Caption = "Date";
            this.gridColumn130.FieldName = "TRANSDATE";
            this.gridColumn130.Name = "gridColumn130";
            this.gridColumn130.OptionsColumn.AllowEdit = false;
            this.gridColumn130.OptionsColumn.ReadOnly = true;
            this.gridColumn130.Visible = true;
            this.gridColumn130.VisibleIndex = 3;
            this.gridColumn130.Width = 135;
            // 
            // gridColumn133
            // 
            this.gridColumn133.Caption = "Days";
            this.gridColumn133.FieldName = "DAYS";
            this.gridColumn133.Name = "gridColumn133";
            this.gridColumn133.OptionsColumn.AllowEdit = false;
            this.gridColumn133.OptionsColumn.ReadOnly = true;
            this.gridColumn133.Visible = true;
            this.gridColumn133.VisibleIndex = 5;
            this.gridColumn133.Width = 174;
            // 
            // gridColumn134
            // 
            this.gridColumn134.Caption = "Note";
            this.gridColumn134.ColumnEdit = this.repoNote;
            this.gridColumn134.FieldName = "NOTE";
            this.gridColumn134.Name = "gridColumn134";
            this.gridColumn134.OptionsColumn.ReadOnly = true;
            this.gridColumn134.Visible = true;
            this.gridColumn134.VisibleIndex = 6;
            this.gridColumn134.Width = 163;
            // 
            // repoNote
            // 
            this.repoNote.AutoHeight = false;
            this.repoNote.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repoNote.Name = "repoNote";
            // 
            // gridColumn178
            // 
            this.gridColumn178.Caption = "Error Message";
            this.gridColumn178.FieldName = "ErrorMessage";
            this.gridColumn178.Name = "gridColumn178";
            this.gridColumn178.OptionsColumn.AllowEdit = false;
            this.gridColumn178.OptionsColumn.ReadOnly = true;
            // 
            // gridView13
            // 
            this.gridView13.GridControl = this.grdLeaveTrans;
            this.gridView13.Name = "gridView13";
            // 
            // tabPagePreviousPRTrans
            // 
            this.tabPagePreviousPRTrans.Controls.Add(this.grdPreviousPRTrans);
            this.tabPagePreviousPRTrans.Name = "tabPagePreviousPRTrans";
            this.tabPagePreviousPRTrans.Size = new System.Drawing.Size(1009, 217);
            this.tabPagePreviousPRTrans.Text = "Previous Employment Data";
            // 
            // grdPreviousPRTrans
            // 
            this.grdPreviousPRTrans.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdPreviousPRTrans.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdPreviousPRTrans.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdPreviousPRTrans.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdPreviousPRTrans.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdPreviousPRTrans.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grdPreviousPRTrans.Location = new System.Drawing.Point(0, 0);
            this.grdPreviousPRTrans.MainView = this.gvPreviousPRTrans;
            this.grdPreviousPRTrans.Name = "grdPreviousPRTrans";
            this.grdPreviousPRTrans.Size = new System.Drawing.Size(1009, 217);
            this.grdPreviousPRTrans.TabIndex = 28;
            this.grdPreviousPRTrans.Tag = "";
            this.grdPreviousPRTrans.UseEmbeddedNavigator = true;
            this.grdPreviousPRTrans.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPreviousPRTrans,
            this.gridView11});
            // 
            // gvPreviousPRTrans
            // 
            this.gvPreviousPRTrans.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvPreviousPRTrans.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn104,
            this.gridColumn128,
            this.gridColumn146,
            this.gridColumn150,
            this.gridColumn147,
            this.gridColumn155,
            this.gridColumn151,
            this.gridColumn152,
            this.gridColumn153,
            this.gridColumn148,
            this.gridColumn149,
            this.gridColumn176});
            this.gvPreviousPRTrans.GridControl = this.grdPreviousPRTrans;
            this.gvPreviousPRTrans.Name = "gvPreviousPRTrans";
            this.gvPreviousPRTrans.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPreviousPRTrans.OptionsView.ShowDetailButtons = false;
            this.gvPreviousPRTrans.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn104
            // 
            this.gridColumn104.FieldName = "SELECT";
            this.gridColumn104.Name = "gridColumn104";
            this.gridColumn104.OptionsColumn.ShowCaption = false;
            this.gridColumn104.Visible = true;
            this.gridColumn104.VisibleIndex = 0;
            this.gridColumn104.Width = 120;
            // 
            // gridColumn128
            // 
            this.gridColumn128.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridColumn128.AppearanceCell.Options.UseBackColor = true;
            this.gridColumn128.Caption = "Status";
            this.gridColumn128.FieldName = "ADDUPDATE";
            this.gridColumn128.Name = "gridColumn128";
            this.gridColumn128.OptionsColumn.AllowEdit = false;
            this.gridColumn128.OptionsColumn.ReadOnly = true;
            this.gridColumn128.Visible = true;
            this.gridColumn128.VisibleIndex = 1;
            this.gridColumn128.Width = 125;
            // 
            // gridColumn146
            // 
            this.gridColumn146.Caption = "Employee No";
            this.gridColumn146.FieldName = "EmployeeNo";
            this.gridColumn146.Name = "gridColumn146";
            this.gridColumn146.OptionsColumn.AllowEdit = false;
            this.gridColumn146.OptionsColumn.ReadOnly = true;
            this.gridColumn146.Visible = true;
            this.gridColumn146.VisibleIndex = 2;
            this.gridColumn146.Width = 98;
            // 
            // gridColumn150
            // 
            this.gridColumn150.Caption = "Employee Name";
            this.gridColumn150.FieldName = "EmployeeName";
            this.gridColumn150.Name = "gridColumn150";
            this.gridColumn150.OptionsColumn.AllowEdit = false;
            this.gridColumn150.OptionsColumn.ReadOnly = true;
            this.gridColumn150.Visible = true;
            this.gridColumn150.VisibleIndex = 3;
            this.gridColumn150.Width = 114;
            // 
            // gridColumn147
            // 
            this.gridColumn147.Caption = "Period";
            this.gridColumn147.FieldName = "Period";
            this.gridColumn147.Name = "gridColumn147";
            this.gridColumn147.OptionsColumn.AllowEdit = false;
            this.gridColumn147.OptionsColumn.ReadOnly = true;
            this.gridColumn147.Visible = true;
            this.gridColumn147.VisibleIndex = 4;
            this.gridColumn147.Width = 81;
            // 
            // gridColumn155
            // 
            this.gridColumn155.Caption = "Date";
            this.gridColumn155.FieldName = "Date";
            this.gridColumn155.Name = "gridColumn155";
            this.gridColumn155.OptionsColumn.AllowEdit = false;
            this.gridColumn155.OptionsColumn.ReadOnly = true;
            this.gridColumn155.Visible = true;
            this.gridColumn155.VisibleIndex = 5;
            this.gridColumn155.Width = 102;
            // 
            // gridColumn151
            // 
            this.gridColumn151.Caption = "PCB Chargeable Amt";
            this.gridColumn151.DisplayFormat.FormatString = "n2";
            this.gridColumn151.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn151.FieldName = "PCBChargeableAmt";
            this.gridColumn151.Name = "gridColumn151";
            this.gridColumn151.OptionsColumn.AllowEdit = false;
            this.gridColumn151.OptionsColumn.ReadOnly = true;
            this.gridColumn151.Visible = true;
            this.gridColumn151.VisibleIndex = 6;
            this.gridColumn151.Width = 128;
            // 
            // gridColumn152
            // 
            this.gridColumn152.Caption = "PCB Contributed";
            this.gridColumn152.DisplayFormat.FormatString = "n2";
            this.gridColumn152.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn152.FieldName = "PCB";
            this.gridColumn152.Name = "gridColumn152";
            this.gridColumn152.OptionsColumn.AllowEdit = false;
            this.gridColumn152.OptionsColumn.ReadOnly = true;
            this.gridColumn152.Visible = true;
            this.gridColumn152.VisibleIndex = 7;
            this.gridColumn152.Width = 112;
            // 
            // gridColumn153
            // 
            this.gridColumn153.Caption = "Employee EPF";
            this.gridColumn153.DisplayFormat.FormatString = "n2";
            this.gridColumn153.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn153.FieldName = "EmployeeEPF";
            this.gridColumn153.Name = "gridColumn153";
            this.gridColumn153.OptionsColumn.AllowEdit = false;
            this.gridColumn153.OptionsColumn.ReadOnly = true;
            this.gridColumn153.Visible = true;
            this.gridColumn153.VisibleIndex = 8;
            this.gridColumn153.Width = 113;
            // 
            // gridColumn148
            // 
            this.gridColumn148.Caption = "Zakat";
            this.gridColumn148.DisplayFormat.FormatString = "n2";
            this.gridColumn148.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn148.FieldName = "Zakat";
            this.gridColumn148.Name = "gridColumn148";
            this.gridColumn148.OptionsColumn.AllowEdit = false;
            this.gridColumn148.OptionsColumn.ReadOnly = true;
            this.gridColumn148.Visible = true;
            this.gridColumn148.VisibleIndex = 9;
            this.gridColumn148.Width = 100;
            // 
            // gridColumn149
            // 
            this.gridColumn149.Caption = "Employee Self Paid Zakat";
            this.gridColumn149.DisplayFormat.FormatString = "n2";
            this.gridColumn149.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn149.FieldName = "EmployeePaidZakat";
            this.gridColumn149.Name = "gridColumn149";
            this.gridColumn149.OptionsColumn.AllowEdit = false;
            this.gridColumn149.OptionsColumn.ReadOnly = true;
            this.gridColumn149.Visible = true;
            this.gridColumn149.VisibleIndex = 10;
            this.gridColumn149.Width = 209;
            // 
            // gridColumn176
            // 
            this.gridColumn176.Caption = "Error Message";
            this.gridColumn176.FieldName = "ErrorMessage";
            this.gridColumn176.Name = "gridColumn176";
            this.gridColumn176.OptionsColumn.AllowEdit = false;
            this.gridColumn176.OptionsColumn.ReadOnly = true;
            // 
            // gridView11
            // 
            this.gridView11.GridControl = this.grdPreviousPRTrans;
            this.gridView11.Name = "gridView11";
            // 
            // tabPageLoan
            // 
            this.tabPageLoan.Controls.Add(this.grdLoan);
            this.tabPageLoan.Name = "tabPageLoan";
            this.tabPageLoan.Size = new System.Drawing.Size(1009, 217);
            this.tabPageLoan.Text = "Loan";
            // 
            // sbtnUncheckAllTransaction
            // 
            this.sbtnUncheckAllTransaction.Location = new System.Drawing.Point(289, 11);
            this.sbtnUncheckAllTransaction.Name = "sbtnUncheckAllTransaction";
            this.sbtnUncheckAllTransaction.Size = new System.Drawing.Size(144, 23);
            this.sbtnUncheckAllTransaction.TabIndex = 25;
            this.sbtnUncheckAllTransaction.Text = "Uncheck All Transaction";
            this.sbtnUncheckAllTransaction.Click += new System.EventHandler(this.sbtnUncheckAllTransaction_Click);
            // 
            // sbtnCheckAllTransaction
            // 
            this.sbtnCheckAllTransaction.Location = new System.Drawing.Point(150, 11);
            this.sbtnCheckAllTransaction.Name = "sbtnCheckAllTransaction";
            this.sbtnCheckAllTransaction.Size = new System.Drawing.Size(133, 23);
            this.sbtnCheckAllTransaction.TabIndex = 24;
            this.sbtnCheckAllTransaction.Text = "Check All Transaction";
            this.sbtnCheckAllTransaction.Click += new System.EventHandler(this.sbtnCheckAllTransaction_Click);
            // 
            // sbtnMigrateTransaction
            // 
            this.sbtnMigrateTransaction.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.sbtnMigrateTransaction.Appearance.Options.UseForeColor = true;
            this.sbtnMigrateTransaction.Location = new System.Drawing.Point(6, 11);
            this.sbtnMigrateTransaction.Name = "sbtnMigrateTransaction";
            this.sbtnMigrateTransaction.Size = new System.Drawing.Size(138, 23);
            this.sbtnMigrateTransaction.TabIndex = 23;
            this.sbtnMigrateTransaction.Text = "Migrate";
            this.sbtnMigrateTransaction.Click += new System.EventHandler(this.sbtnMigrateTransaction_Click);
            // 
            // panelControl6
            // 
            this.panelControl6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl6.Location = new System.Drawing.Point(0, 44);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(1019, 1);
            this.panelControl6.TabIndex = 22;
            // 
            // tabPageOthers
            // 
            this.tabPageOthers.Controls.Add(this.tabControlOthers);
            this.tabPageOthers.Controls.Add(this.sbtnUncheckAllOthers);
            this.tabPageOthers.Controls.Add(this.sbtnCheckAllOthers);
            this.tabPageOthers.Controls.Add(this.sbtnMigrateOthers);
            this.tabPageOthers.Controls.Add(this.panelControl3);
            this.tabPageOthers.Name = "tabPageOthers";
            this.tabPageOthers.Size = new System.Drawing.Size(1019, 302);
            this.tabPageOthers.Text = "3. Others";
            // 
            // tabControlOthers
            // 
            this.tabControlOthers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlOthers.AppearancePage.Header.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlOthers.AppearancePage.Header.Options.UseFont = true;
            this.tabControlOthers.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControlOthers.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControlOthers.Location = new System.Drawing.Point(2, 52);
            this.tabControlOthers.Name = "tabControlOthers";
            this.tabControlOthers.SelectedTabPage = this.tabPagePCBReceipt;
            this.tabControlOthers.Size = new System.Drawing.Size(1015, 245);
            this.tabControlOthers.TabIndex = 31;
            this.tabControlOthers.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPagePCBReceipt,
            this.tabPageCP38Receipt});
            // 
            // tabPagePCBReceipt
            // 
            this.tabPagePCBReceipt.Controls.Add(this.grdPCBReceipt);
            this.tabPagePCBReceipt.Name = "tabPagePCBReceipt";
            this.tabPagePCBReceipt.Size = new System.Drawing.Size(1009, 217);
            this.tabPagePCBReceipt.Text = "PCB Receipt";
            // 
            // grdPCBReceipt
            // 
            this.grdPCBReceipt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdPCBReceipt.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdPCBReceipt.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdPCBReceipt.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdPCBReceipt.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdPCBReceipt.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grdPCBReceipt.Location = new System.Drawing.Point(0, 0);
            this.grdPCBReceipt.MainView = this.gvPCBReceipt;
            this.grdPCBReceipt.Name = "grdPCBReceipt";
            this.grdPCBReceipt.Size = new System.Drawing.Size(1009, 217);
            this.grdPCBReceipt.TabIndex = 26;
            this.grdPCBReceipt.Tag = "";
            this.grdPCBReceipt.UseEmbeddedNavigator = true;
            this.grdPCBReceipt.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPCBReceipt,
            this.gridView9});
            // 
            // gvPCBReceipt
            // 
            this.gvPCBReceipt.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvPCBReceipt.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn96,
            this.gridColumn97,
            this.gridColumn99,
            this.gridColumn100,
            this.gridColumn101,
            this.gridColumn102,
            this.gridColumn173});
            this.gvPCBReceipt.GridControl = this.grdPCBReceipt;
            this.gvPCBReceipt.Name = "gvPCBReceipt";
            this.gvPCBReceipt.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPCBReceipt.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn96
            // 
            this.gridColumn96.FieldName = "SELECT";
            this.gridColumn96.Name = "gridColumn96";
            this.gridColumn96.OptionsColumn.ShowCaption = false;
            this.gridColumn96.Visible = true;
            this.gridColumn96.VisibleIndex = 0;
            this.gridColumn96.Width = 142;
            // 
            // gridColumn97
            // 
            this.gridColumn97.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridColumn97.AppearanceCell.Options.UseBackColor = true;
            this.gridColumn97.Caption = "Status";
            this.gridColumn97.FieldName = "ADDUPDATE";
            this.gridColumn97.Name = "gridColumn97";
            this.gridColumn97.OptionsColumn.AllowEdit = false;
            this.gridColumn97.OptionsColumn.ReadOnly = true;
            this.gridColumn97.Visible = true;
            this.gridColumn97.VisibleIndex = 1;
            this.gridColumn97.Width = 144;
            // 
            // gridColumn99
            // 
            this.gridColumn99.Caption = "Period";
            this.gridColumn99.FieldName = "PRPERIOD";
            this.gridColumn99.Name = "gridColumn99";
            this.gridColumn99.OptionsColumn.AllowEdit = false;
            this.gridColumn99.OptionsColumn.ReadOnly = true;
            this.gridColumn99.Visible = true;
            this.gridColumn99.VisibleIndex = 2;
            this.gridColumn99.Width = 239;
            // 
            // gridColumn100
            // 
            this.gridColumn100.Caption = "Receipt No";
            this.gridColumn100.FieldName = "RECEIPTNO";
            this.gridColumn100.Name = "gridColumn100";
            this.gridColumn100.OptionsColumn.AllowEdit = false;
            this.gridColumn100.OptionsColumn.ReadOnly = true;
            this.gridColumn100.Visible = true;
            this.gridColumn100.VisibleIndex = 3;
            this.gridColumn100.Width = 248;
            // 
            // gridColumn101
            // 
            this.gridColumn101.Caption = "Receipt Date";
            this.gridColumn101.FieldName = "RECEIPTDATE";
            this.gridColumn101.Name = "gridColumn101";
            this.gridColumn101.OptionsColumn.AllowEdit = false;
            this.gridColumn101.OptionsColumn.ReadOnly = true;
            this.gridColumn101.Visible = true;
            this.gridColumn101.VisibleIndex = 4;
            this.gridColumn101.Width = 253;
            // 
            // gridColumn102
            // 
            this.gridColumn102.Caption = "Amount";
            this.gridColumn102.DisplayFormat.FormatString = "n2";
            this.gridColumn102.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn102.FieldName = "AMOUNT";
            this.gridColumn102.Name = "gridColumn102";
            this.gridColumn102.OptionsColumn.AllowEdit = false;
            this.gridColumn102.OptionsColumn.ReadOnly = true;
            this.gridColumn102.Visible = true;
            this.gridColumn102.VisibleIndex = 5;
            this.gridColumn102.Width = 276;
            // 
            // gridColumn173
            // 
            this.gridColumn173.Caption = "Error Message";
            this.gridColumn173.FieldName = "ErrorMessage";
            this.gridColumn173.Name = "gridColumn173";
            this.gridColumn173.OptionsColumn.AllowEdit = false;
            this.gridColumn173.OptionsColumn.ReadOnly = true;
            // 
            // gridView9
            // 
            this.gridView9.GridControl = this.grdPCBReceipt;
            this.gridView9.Name = "gridView9";
            // 
            // tabPageCP38Receipt
            // 
            this.tabPageCP38Receipt.Controls.Add(this.grdCP38Receipt);
            this.tabPageCP38Receipt.Name = "tabPageCP38Receipt";
            this.tabPageCP38Receipt.Size = new System.Drawing.Size(1009, 217);
            this.tabPageCP38Receipt.Text = "CP38 Receipt";
            // 
            // grdCP38Receipt
            // 
            this.grdCP38Receipt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdCP38Receipt.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdCP38Receipt.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdCP38Receipt.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdCP38Receipt.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdCP38Receipt.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grdCP38Receipt.Location = new System.Drawing.Point(0, 0);
            this.grdCP38Receipt.MainView = this.gvCP38Receipt;
            this.grdCP38Receipt.Name = "grdCP38Receipt";
            this.grdCP38Receipt.Size = new System.Drawing.Size(1009, 217);
            this.grdCP38Receipt.TabIndex = 27;
            this.grdCP38Receipt.Tag = "";
            this.grdCP38Receipt.UseEmbeddedNavigator = true;
            this.grdCP38Receipt.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvCP38Receipt,
            this.gridView14});
            // 
            // gvCP38Receipt
            // 
            this.gvCP38Receipt.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvCP38Receipt.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn157,
            this.gridColumn158,
            this.gridColumn159,
            this.gridColumn160,
            this.gridColumn161,
            this.gridColumn162,
            this.gridColumn174});
            this.gvCP38Receipt.GridControl = this.grdCP38Receipt;
            this.gvCP38Receipt.Name = "gvCP38Receipt";
            this.gvCP38Receipt.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvCP38Receipt.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn157
            // 
            this.gridColumn157.FieldName = "SELECT";
            this.gridColumn157.Name = "gridColumn157";
            this.gridColumn157.OptionsColumn.ShowCaption = false;
            this.gridColumn157.Visible = true;
            this.gridColumn157.VisibleIndex = 0;
            this.gridColumn157.Width = 142;
            // 
            // gridColumn158
            // 
            this.gridColumn158.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridColumn158.AppearanceCell.Options.UseBackColor = true;
            this.gridColumn158.Caption = "Status";
            this.gridColumn158.FieldName = "ADDUPDATE";
            this.gridColumn158.Name = "gridColumn158";
            this.gridColumn158.OptionsColumn.AllowEdit = false;
            this.gridColumn158.OptionsColumn.ReadOnly = true;
            this.gridColumn158.Visible = true;
            this.gridColumn158.VisibleIndex = 1;
            this.gridColumn158.Width = 144;
            // 
            // gridColumn159
            // 
            this.gridColumn159.Caption = "Period";
            this.gridColumn159.FieldName = "PRPERIOD";
            this.gridColumn159.Name = "gridColumn159";
            this.gridColumn159.OptionsColumn.AllowEdit = false;
            this.gridColumn159.OptionsColumn.ReadOnly = true;
            this.gridColumn159.Visible = true;
            this.gridColumn159.VisibleIndex = 2;
            this.gridColumn159.Width = 239;
            // 
            // gridColumn160
            // 
            this.gridColumn160.Caption = "Receipt No";
            this.gridColumn160.FieldName = "RECEIPTNO";
            this.gridColumn160.Name = "gridColumn160";
            this.gridColumn160.OptionsColumn.AllowEdit = false;
            this.gridColumn160.OptionsColumn.ReadOnly = true;
            this.gridColumn160.Visible = true;
            this.gridColumn160.VisibleIndex = 3;
            this.gridColumn160.Width = 248;
            // 
            // gridColumn161
            // 
            this.gridColumn161.Caption = "Receipt Date";
            this.gridColumn161.FieldName = "RECEIPTDATE";
            this.gridColumn161.Name = "gridColumn161";
            this.gridColumn161.OptionsColumn.AllowEdit = false;
            this.gridColumn161.OptionsColumn.ReadOnly = true;
            this.gridColumn161.Visible = true;
            this.gridColumn161.VisibleIndex = 4;
            this.gridColumn161.Width = 253;
            // 
            // gridColumn162
            // 
            this.gridColumn162.Caption = "Amount";
            this.gridColumn162.DisplayFormat.FormatString = "n2";
            this.gridColumn162.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn162.FieldName = "AMOUNT";
            this.gridColumn162.Name = "gridColumn162";
            this.gridColumn162.OptionsColumn.AllowEdit = false;
            this.gridColumn162.OptionsColumn.ReadOnly = true;
            this.gridColumn162.Visible = true;
            this.gridColumn162.VisibleIndex = 5;
            this.gridColumn162.Width = 276;
            // 
            // gridColumn174
            // 
            this.gridColumn174.Caption = "Error Message";
            this.gridColumn174.FieldName = "ErrorMessage";
            this.gridColumn174.Name = "gridColumn174";
            this.gridColumn174.OptionsColumn.AllowEdit = false;
            this.gridColumn174.OptionsColumn.ReadOnly = true;
            // 
            // gridView14
            // 
            this.gridView14.GridControl = this.grdCP38Receipt;
            this.gridView14.Name = "gridView14";
            // 
            // sbtnUncheckAllOthers
            // 
            this.sbtnUncheckAllOthers.Location = new System.Drawing.Point(279, 11);
            this.sbtnUncheckAllOthers.Name = "sbtnUncheckAllOthers";
            this.sbtnUncheckAllOthers.Size = new System.Drawing.Size(123, 23);
            this.sbtnUncheckAllOthers.TabIndex = 30;
            this.sbtnUncheckAllOthers.Text = "Uncheck All";
            this.sbtnUncheckAllOthers.Click += new System.EventHandler(this.sbtnUncheckAllOthers_Click);
            // 
            // sbtnCheckAllOthers
            // 
            this.sbtnCheckAllOthers.Location = new System.Drawing.Point(150, 11);
            this.sbtnCheckAllOthers.Name = "sbtnCheckAllOthers";
            this.sbtnCheckAllOthers.Size = new System.Drawing.Size(123, 23);
            this.sbtnCheckAllOthers.TabIndex = 29;
            this.sbtnCheckAllOthers.Text = "Check All";
            this.sbtnCheckAllOthers.Click += new System.EventHandler(this.sbtnCheckAllOthers_Click);
            // 
            // sbtnMigrateOthers
            // 
            this.sbtnMigrateOthers.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.sbtnMigrateOthers.Appearance.Options.UseForeColor = true;
            this.sbtnMigrateOthers.Location = new System.Drawing.Point(6, 11);
            this.sbtnMigrateOthers.Name = "sbtnMigrateOthers";
            this.sbtnMigrateOthers.Size = new System.Drawing.Size(138, 23);
            this.sbtnMigrateOthers.TabIndex = 28;
            this.sbtnMigrateOthers.Text = "Migrate";
            this.sbtnMigrateOthers.Click += new System.EventHandler(this.sbtnMigrateOthers_Click);
            // 
            // panelControl3
            // 
            this.panelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl3.Location = new System.Drawing.Point(0, 44);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(1019, 1);
            this.panelControl3.TabIndex = 27;
            // 
            // memoLog
            // 
            this.memoLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoLog.Location = new System.Drawing.Point(0, 3);
            this.memoLog.Name = "memoLog";
            this.memoLog.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.memoLog.Properties.Appearance.Options.UseFont = true;
            this.memoLog.Properties.ReadOnly = true;
            this.memoLog.Size = new System.Drawing.Size(1107, 122);
            this.memoLog.TabIndex = 0;
            this.memoLog.UseOptimizedRendering = true;
            // 
            // groupCompanyInfo
            // 
            this.groupCompanyInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupCompanyInfo.Controls.Add(this.txtToCompanyName);
            this.groupCompanyInfo.Controls.Add(this.txtToRegNo);
            this.groupCompanyInfo.Controls.Add(this.txtFromCompanyName);
            this.groupCompanyInfo.Controls.Add(this.txtFromRegNo);
            this.groupCompanyInfo.Controls.Add(this.label10);
            this.groupCompanyInfo.Controls.Add(this.label11);
            this.groupCompanyInfo.Controls.Add(this.label5);
            this.groupCompanyInfo.Controls.Add(this.label4);
            this.groupCompanyInfo.Controls.Add(this.label2);
            this.groupCompanyInfo.Controls.Add(this.label1);
            this.groupCompanyInfo.Location = new System.Drawing.Point(812, 5);
            this.groupCompanyInfo.MaximumSize = new System.Drawing.Size(500, 0);
            this.groupCompanyInfo.MinimumSize = new System.Drawing.Size(433, 209);
            this.groupCompanyInfo.Name = "groupCompanyInfo";
            this.groupCompanyInfo.Size = new System.Drawing.Size(500, 209);
            this.groupCompanyInfo.TabIndex = 2;
            // 
            // txtToCompanyName
            // 
            this.txtToCompanyName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtToCompanyName.EditValue = "-";
            this.txtToCompanyName.Location = new System.Drawing.Point(118, 135);
            this.txtToCompanyName.Name = "txtToCompanyName";
            this.txtToCompanyName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtToCompanyName.Properties.ReadOnly = true;
            this.txtToCompanyName.Size = new System.Drawing.Size(356, 18);
            this.txtToCompanyName.TabIndex = 2;
            // 
            // txtToRegNo
            // 
            this.txtToRegNo.EditValue = "-";
            this.txtToRegNo.Location = new System.Drawing.Point(118, 159);
            this.txtToRegNo.Name = "txtToRegNo";
            this.txtToRegNo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtToRegNo.Properties.ReadOnly = true;
            this.txtToRegNo.Size = new System.Drawing.Size(160, 18);
            this.txtToRegNo.TabIndex = 3;
            // 
            // txtFromCompanyName
            // 
            this.txtFromCompanyName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFromCompanyName.EditValue = "-";
            this.txtFromCompanyName.Location = new System.Drawing.Point(118, 61);
            this.txtFromCompanyName.Name = "txtFromCompanyName";
            this.txtFromCompanyName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtFromCompanyName.Properties.ReadOnly = true;
            this.txtFromCompanyName.Size = new System.Drawing.Size(356, 18);
            this.txtFromCompanyName.TabIndex = 0;
            // 
            // txtFromRegNo
            // 
            this.txtFromRegNo.EditValue = "-";
            this.txtFromRegNo.Location = new System.Drawing.Point(118, 85);
            this.txtFromRegNo.Name = "txtFromRegNo";
            this.txtFromRegNo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtFromRegNo.Properties.ReadOnly = true;
            this.txtFromRegNo.Size = new System.Drawing.Size(160, 18);
            this.txtFromRegNo.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label10.Location = new System.Drawing.Point(20, 162);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(92, 13);
            this.label10.TabIndex = 13;
            this.label10.Text = "Registration No. :";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(20, 137);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(92, 13);
            this.label11.TabIndex = 12;
            this.label11.Text = "Company Name  :";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(20, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(92, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Registration No. :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(20, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Company Name  :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(8, 115);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "To Cloud";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(8, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "From Local Database";
            // 
            // groupAspNetUser
            // 
            this.groupAspNetUser.Controls.Add(this.cbbPayrollYear);
            this.groupAspNetUser.Controls.Add(this.labelControl1);
            this.groupAspNetUser.Controls.Add(this.labelControl2);
            this.groupAspNetUser.Controls.Add(this.progressPanelWaiting);
            this.groupAspNetUser.Controls.Add(this.cbbServer);
            this.groupAspNetUser.Controls.Add(this.labelControl8);
            this.groupAspNetUser.Controls.Add(this.labelControl9);
            this.groupAspNetUser.Controls.Add(this.txtAPIKey);
            this.groupAspNetUser.Controls.Add(this.sbtnEmailAddressKeyup);
            this.groupAspNetUser.Controls.Add(this.sbtnMigrateAll);
            this.groupAspNetUser.Controls.Add(this.sbtnCompareData);
            this.groupAspNetUser.Controls.Add(this.sbtnLogin);
            this.groupAspNetUser.Controls.Add(this.labelControl4);
            this.groupAspNetUser.Controls.Add(this.labelControl5);
            this.groupAspNetUser.Controls.Add(this.lkpCompanyList);
            this.groupAspNetUser.Controls.Add(this.groupLocalPath);
            this.groupAspNetUser.Controls.Add(this.sbtnGetCompanyList);
            this.groupAspNetUser.Controls.Add(this.label3);
            this.groupAspNetUser.Controls.Add(this.labelControl3);
            this.groupAspNetUser.Location = new System.Drawing.Point(5, 5);
            this.groupAspNetUser.Name = "groupAspNetUser";
            this.groupAspNetUser.Size = new System.Drawing.Size(801, 209);
            this.groupAspNetUser.TabIndex = 0;
            this.groupAspNetUser.Text = "TelroNex Cloud Payroll";
            // 
            // cbbPayrollYear
            // 
            this.cbbPayrollYear.EditValue = "";
            this.cbbPayrollYear.Location = new System.Drawing.Point(80, 81);
            this.cbbPayrollYear.Name = "cbbPayrollYear";
            this.cbbPayrollYear.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cbbPayrollYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbPayrollYear.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbbPayrollYear.Size = new System.Drawing.Size(100, 20);
            this.cbbPayrollYear.TabIndex = 3;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(19, 84);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(22, 13);
            this.labelControl1.TabIndex = 26;
            this.labelControl1.Text = "Year";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(70, 84);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(4, 13);
            this.labelControl2.TabIndex = 27;
            this.labelControl2.Text = ":";
            // 
            // progressPanelWaiting
            // 
            this.progressPanelWaiting.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.progressPanelWaiting.Location = new System.Drawing.Point(532, 49);
            this.progressPanelWaiting.Name = "progressPanelWaiting";
            this.progressPanelWaiting.Size = new System.Drawing.Size(246, 59);
            this.progressPanelWaiting.TabIndex = 24;
            this.progressPanelWaiting.Text = "progressPanel1";
            this.progressPanelWaiting.Visible = false;
            // 
            // cbbServer
            // 
            this.cbbServer.EditValue = "Live";
            this.cbbServer.Location = new System.Drawing.Point(80, 29);
            this.cbbServer.Name = "cbbServer";
            this.cbbServer.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cbbServer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbServer.Properties.Items.AddRange(new object[] {
            "Live",
            "Demo"});
            this.cbbServer.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbbServer.Size = new System.Drawing.Size(100, 20);
            this.cbbServer.TabIndex = 0;
            this.cbbServer.SelectedIndexChanged += new System.EventHandler(this.cbbServer_SelectedIndexChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(19, 32);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(32, 13);
            this.labelControl8.TabIndex = 20;
            this.labelControl8.Text = "Server";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(70, 32);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(4, 13);
            this.labelControl9.TabIndex = 21;
            this.labelControl9.Text = ":";
            // 
            // txtAPIKey
            // 
            this.txtAPIKey.EditValue = "";
            this.txtAPIKey.Location = new System.Drawing.Point(80, 55);
            this.txtAPIKey.Name = "txtAPIKey";
            this.txtAPIKey.Size = new System.Drawing.Size(447, 20);
            this.txtAPIKey.TabIndex = 1;
            this.txtAPIKey.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtAPIKey_PreviewKeyDown);
            // 
            // sbtnEmailAddressKeyup
            // 
            this.sbtnEmailAddressKeyup.Location = new System.Drawing.Point(245, 57);
            this.sbtnEmailAddressKeyup.Name = "sbtnEmailAddressKeyup";
            this.sbtnEmailAddressKeyup.Size = new System.Drawing.Size(75, 17);
            this.sbtnEmailAddressKeyup.TabIndex = 2;
            this.sbtnEmailAddressKeyup.Text = "Login";
            this.sbtnEmailAddressKeyup.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sbtnEmailAddressKeyup_KeyUp);
            // 
            // sbtnMigrateAll
            // 
            this.sbtnMigrateAll.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.sbtnMigrateAll.Appearance.Options.UseForeColor = true;
            this.sbtnMigrateAll.Location = new System.Drawing.Point(661, 170);
            this.sbtnMigrateAll.Name = "sbtnMigrateAll";
            this.sbtnMigrateAll.Size = new System.Drawing.Size(118, 23);
            this.sbtnMigrateAll.TabIndex = 7;
            this.sbtnMigrateAll.Text = "Start Migrate";
            this.sbtnMigrateAll.Click += new System.EventHandler(this.sbtnMigrateAll_Click);
            // 
            // sbtnCompareData
            // 
            this.sbtnCompareData.Location = new System.Drawing.Point(661, 141);
            this.sbtnCompareData.Name = "sbtnCompareData";
            this.sbtnCompareData.Size = new System.Drawing.Size(118, 23);
            this.sbtnCompareData.TabIndex = 6;
            this.sbtnCompareData.Text = "Compare Data";
            this.sbtnCompareData.Click += new System.EventHandler(this.sbtnCompareData_Click);
            // 
            // sbtnLogin
            // 
            this.sbtnLogin.Location = new System.Drawing.Point(533, 54);
            this.sbtnLogin.Name = "sbtnLogin";
            this.sbtnLogin.Size = new System.Drawing.Size(75, 21);
            this.sbtnLogin.TabIndex = 8;
            this.sbtnLogin.Text = "Login";
            this.sbtnLogin.Click += new System.EventHandler(this.sbtnLogin_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(19, 110);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(45, 13);
            this.labelControl4.TabIndex = 14;
            this.labelControl4.Text = "Company";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(70, 110);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(4, 13);
            this.labelControl5.TabIndex = 15;
            this.labelControl5.Text = ":";
            // 
            // lkpCompanyList
            // 
            this.lkpCompanyList.Location = new System.Drawing.Point(80, 107);
            this.lkpCompanyList.Name = "lkpCompanyList";
            this.lkpCompanyList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpCompanyList.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", 200, "Company Name"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("RegNo", 100, "Reg. No")});
            this.lkpCompanyList.Properties.DisplayMember = "Name";
            this.lkpCompanyList.Properties.NullText = "";
            this.lkpCompanyList.Properties.ValueMember = "CompanyId";
            this.lkpCompanyList.Size = new System.Drawing.Size(250, 20);
            this.lkpCompanyList.TabIndex = 4;
            this.lkpCompanyList.EditValueChanged += new System.EventHandler(this.lkpCompanyList_EditValueChanged);
            // 
            // groupLocalPath
            // 
            this.groupLocalPath.Controls.Add(this.labelControl6);
            this.groupLocalPath.Controls.Add(this.labelControl7);
            this.groupLocalPath.Controls.Add(this.txtDatabasePath);
            this.groupLocalPath.Controls.Add(this.sbtnBrowseDatabase);
            this.groupLocalPath.Location = new System.Drawing.Point(7, 134);
            this.groupLocalPath.Name = "groupLocalPath";
            this.groupLocalPath.Size = new System.Drawing.Size(629, 64);
            this.groupLocalPath.TabIndex = 5;
            this.groupLocalPath.Text = "Select local database file";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(22, 33);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(73, 13);
            this.labelControl6.TabIndex = 16;
            this.labelControl6.Text = "Local Database";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(101, 33);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(4, 13);
            this.labelControl7.TabIndex = 17;
            this.labelControl7.Text = ":";
            // 
            // txtDatabasePath
            // 
            this.txtDatabasePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDatabasePath.EditValue = "";
            this.txtDatabasePath.Location = new System.Drawing.Point(111, 30);
            this.txtDatabasePath.Name = "txtDatabasePath";
            this.txtDatabasePath.Properties.ReadOnly = true;
            this.txtDatabasePath.Size = new System.Drawing.Size(413, 20);
            this.txtDatabasePath.TabIndex = 0;
            // 
            // sbtnBrowseDatabase
            // 
            this.sbtnBrowseDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtnBrowseDatabase.Location = new System.Drawing.Point(530, 28);
            this.sbtnBrowseDatabase.Name = "sbtnBrowseDatabase";
            this.sbtnBrowseDatabase.Size = new System.Drawing.Size(75, 23);
            this.sbtnBrowseDatabase.TabIndex = 1;
            this.sbtnBrowseDatabase.Text = "Browse";
            this.sbtnBrowseDatabase.Click += new System.EventHandler(this.sbtnBrowseDatabase_Click);
            // 
            // sbtnGetCompanyList
            // 
            this.sbtnGetCompanyList.Location = new System.Drawing.Point(336, 106);
            this.sbtnGetCompanyList.Name = "sbtnGetCompanyList";
            this.sbtnGetCompanyList.Size = new System.Drawing.Size(85, 21);
            this.sbtnGetCompanyList.TabIndex = 9;
            this.sbtnGetCompanyList.Text = "Refresh";
            this.sbtnGetCompanyList.Click += new System.EventHandler(this.sbtnGetCompanyList_Click);
            // 
            // label3
            // 
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(16, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "API Key";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(70, 58);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(4, 13);
            this.labelControl3.TabIndex = 11;
            this.labelControl3.Text = ":";
            // 
            // gridView8
            // 
            this.gridView8.Name = "gridView8";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1118, 664);
            this.Controls.Add(this.panelControl1);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(828, 310);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TelroNex Payroll Migration";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvContributionSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdCompanyProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCompanyProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPayrollItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdEmployee)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvEmployee)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLeaveGroupDTL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLeaveGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLeaveGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLoanDTL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLoan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLoan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPRAllowance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPRTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPRDeduction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPRTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlData)).EndInit();
            this.tabControlData.ResumeLayout(false);
            this.tabPageMasterData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMasterData)).EndInit();
            this.tabControlMasterData.ResumeLayout(false);
            this.tabPageCompanyProfile.ResumeLayout(false);
            this.tabPageDepartment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDepartment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDepartment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            this.tabPageBank.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdBank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            this.tabPageEPF.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdEPF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvEPF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            this.tabPageAllowance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAllowance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAllowance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.tabPageDeduction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDeduction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDeduction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.tabPageLeaveType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdLeaveType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLeaveType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView12)).EndInit();
            this.tabPageLeaveGroup.ResumeLayout(false);
            this.tabPageEmployee.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.tabPageTransaction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlTransaction)).EndInit();
            this.tabControlTransaction.ResumeLayout(false);
            this.tabPagePRTrans.ResumeLayout(false);
            this.tabPageLeaveTrans.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdLeaveTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLeaveTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView13)).EndInit();
            this.tabPagePreviousPRTrans.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPreviousPRTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPreviousPRTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView11)).EndInit();
            this.tabPageLoan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.tabPageOthers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlOthers)).EndInit();
            this.tabControlOthers.ResumeLayout(false);
            this.tabPagePCBReceipt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPCBReceipt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPCBReceipt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).EndInit();
            this.tabPageCP38Receipt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdCP38Receipt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCP38Receipt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCompanyInfo)).EndInit();
            this.groupCompanyInfo.ResumeLayout(false);
            this.groupCompanyInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtToCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtToRegNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFromCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFromRegNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupAspNetUser)).EndInit();
            this.groupAspNetUser.ResumeLayout(false);
            this.groupAspNetUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbPayrollYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAPIKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpCompanyList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLocalPath)).EndInit();
            this.groupLocalPath.ResumeLayout(false);
            this.groupLocalPath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabasePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
