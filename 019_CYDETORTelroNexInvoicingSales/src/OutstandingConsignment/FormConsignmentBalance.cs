/*
 * Runs an inquiry of outstanding consignment balances and shows them as a master-detail grid, with
 * debtor rows in the master view and their consignment rows in the detail view. The constructor
 * builds the controls and points every filter selector at the filter objects inside
 * myFormHelper.Criteria. It then restores the saved sort and show-criteria choices and subscribes
 * to access-right changes. An inquiry copies the remaining form options into that criteria, has
 * the helper query, passes the result DataSet to the "OnFormInquiry" script hook, and binds its
 * "Debtor" table. Preview and print run an inquiry first when nothing is bound, and closing the
 * form saves the helper's settings and drops the helper.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Help;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.CommonForms;
using GridViewUtils = CYDETOR.TelroNex.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.Invoicing.Sales.OutstandingConsignment
{
    /// <summary>
    /// Window whose report state (criteria, result DataSet, report options) is held by myFormHelper
    /// rather than by the form; the form copies UI values into it at inquiry, preview, print and
    /// design time.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormConsignmentBalance : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
    	#region Controls

        private TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector ucDepartmentSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
        private CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector ucProjectSelector1;
        private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barReportOptions;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.PopupMenu popupMenuReport;
        /// <summary>
        /// Its value is copied into Criteria.ShowCriteria before inquiry, preview, print and
        /// design, and is restored from it at construction.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        /// <summary>
        /// Passed straight to Inquire as an argument and never stored in the criteria, so
        /// InitializeSettings cannot restore it.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkedtShowZero;
        private DevExpress.XtraEditors.GroupControl gbReport;
        private DevExpress.XtraEditors.GroupControl groupBoxFilterOptions;
        private DevExpress.XtraEditors.GroupControl groupBoxSortBy;
        /// <summary>
        /// Read-only; refilled with Criteria.ReadableTextArray after each inquiry, so it shows the
        /// criteria of the last run, not of the current selections.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.PanelControl panelMiddle;
        /// <summary>
        /// Item index is compared to SortByOption values cast to int, so item 0 must stay
        /// DebtorCode and item 1 DebtorName.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup radioGroupSortBy;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_AllowExceedCreditLimit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_HasBonusPoint;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_IsActive;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_IsGroupCompany;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress1;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress2;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress3;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress4;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingOn;
        private DevExpress.XtraGrid.Columns.GridColumn colAllowExceedCreditLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        private DevExpress.XtraGrid.Columns.GridColumn colBalQty;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorType;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr1;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr2;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr3;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr4;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscountPercent;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm1;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colExemptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colExpiryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colFax1;
        private DevExpress.XtraGrid.Columns.GridColumn colFax2;
        private DevExpress.XtraGrid.Columns.GridColumn colHasBonusPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colIsGroupCompany;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colItemDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colNatureOfBusiness;
        private DevExpress.XtraGrid.Columns.GridColumn colOpeningBonusPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colOverdueLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone2;
        private DevExpress.XtraGrid.Columns.GridColumn colPriceCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colStatementType;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colWebURL;
        private DevExpress.XtraGrid.GridControl gctrReport;
        /// <summary>
        /// Detail view, used both as the designer's level template and as the node added under
        /// "DebtorConsignmentRelation" at each inquiry.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetailConsignment;
        /// <summary>
        /// Main view of gctrReport; its rows come from the dataset's "Debtor" table.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvMasterDebtor;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraGrid.Columns.GridColumn colProjDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptDescription;

    	#endregion Controls

    	#region Local Variables

        #region System Variables

    	/// <summary>
    	/// Disposes the designer container only on an explicit dispose, then lets the base form
    	/// release its own resources.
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
        /// Connection settings given to the print and preview buttons, every filter selector, the
        /// grid layout customizers, the helper, the script object and the activity log.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        #endregion

        #region Variables

        /// <summary>
        /// Owns the criteria, the result DataSet dsConsignment and the report options; set to null
        /// once the form closes.
        /// </summary>
        private ConsignmentFormHelper myFormHelper;
        /// <summary>
        /// Script object created for "OutstandingConsignment"; the form calls its OnFormInitialize
        /// hook at load and its OnFormInquiry hook after each query.
        /// </summary>
        private ScriptObject myScriptObject;
        protected UserAuthentication myUserAuthentication;
        #endregion Variables

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout: gctrReport uses gvMasterDebtor as its main view and
        /// gvDetailConsignment as the template of level "Level1". The flag check editors store "T"
        /// for checked and "F" for unchecked, and draw a null value as unchecked. It also wires the
        /// button, bar-item, Load, FormClosed and KeyDown handlers, and sets KeyPreview so function
        /// keys reach the form before the focused control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConsignmentBalance));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvDetailConsignment = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvMasterDebtor = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNatureOfBusiness = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWebURL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgingOn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatementType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAllowExceedCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_AllowExceedCreditLimit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colExemptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscountPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOverdueLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHasBonusPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_HasBonusPoint = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colOpeningBonusPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsGroupCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_IsGroupCompany = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_IsActive = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowZero = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ucDebtorSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.label6 = new System.Windows.Forms.Label();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.label5 = new System.Windows.Forms.Label();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.ucDepartmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector();
            this.ucProjectSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.label11 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBoxSortBy = new DevExpress.XtraEditors.GroupControl();
            this.radioGroupSortBy = new DevExpress.XtraEditors.RadioGroup();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.popupMenuReport = new DevExpress.XtraBars.PopupMenu();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelMiddle = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailConsignment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterDebtor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_AllowExceedCreditLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_HasBonusPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsGroupCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
            this.gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowZero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).BeginInit();
            this.groupBoxFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabControl2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxSortBy)).BeginInit();
            this.groupBoxSortBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).BeginInit();
            this.panelMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvDetailConsignment
            // 
            this.gvDetailConsignment.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                this.colAccNo2,
                this.colItemCode,
                this.colItemDescription,
                this.colUOM,
                this.colLocation,
                this.colBatchNo,
                this.colProjNo,
                this.colProjDescription,
                this.colDeptNo,
                this.colDeptDescription,
                this.colBalQty});
            this.gvDetailConsignment.GridControl = this.gctrReport;
            this.gvDetailConsignment.Name = "gvDetailConsignment";
            this.gvDetailConsignment.OptionsBehavior.Editable = false;
            this.gvDetailConsignment.OptionsDetail.AllowZoomDetail = false;
            this.gvDetailConsignment.OptionsPrint.ExpandAllDetails = true;
            this.gvDetailConsignment.OptionsPrint.PrintDetails = true;
            this.gvDetailConsignment.OptionsView.ShowGroupPanel = false;
            // 
            // colAccNo2
            // 
            resources.ApplyResources(this.colAccNo2, "colAccNo2");
            this.colAccNo2.FieldName = "AccNo";
            this.colAccNo2.Name = "colAccNo2";
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            // 
            // colItemDescription
            // 
            resources.ApplyResources(this.colItemDescription, "colItemDescription");
            this.colItemDescription.FieldName = "ItemDescription";
            this.colItemDescription.Name = "colItemDescription";
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            // 
            // colBatchNo
            // 
            resources.ApplyResources(this.colBatchNo, "colBatchNo");
            this.colBatchNo.FieldName = "BatchNo";
            this.colBatchNo.Name = "colBatchNo";
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            // 
            // colProjDescription
            // 
            resources.ApplyResources(this.colProjDescription, "colProjDescription");
            this.colProjDescription.FieldName = "ProjectDescription";
            this.colProjDescription.Name = "colProjDescription";
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            // 
            // colDeptDescription
            // 
            resources.ApplyResources(this.colDeptDescription, "colDeptDescription");
            this.colDeptDescription.FieldName = "DeptDescription";
            this.colDeptDescription.Name = "colDeptDescription";
            // 
            // colBalQty
            // 
            resources.ApplyResources(this.colBalQty, "colBalQty");
            this.colBalQty.FieldName = "BalQty";
            this.colBalQty.Name = "colBalQty";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvDetailConsignment;
            gridLevelNode1.RelationName = "Level1";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
                gridLevelNode1});
            this.gctrReport.MainView = this.gvMasterDebtor;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                this.repositoryItemCheckEdit1,
                this.repositoryItemCheckEdit2,
                this.repositoryItemCheckEdit3,
                this.repositoryItemCheckEdit4,
                this.repositoryItemCheckEdit_IsGroupCompany,
                this.repositoryItemCheckEdit_IsActive,
                this.repositoryItemCheckEdit_AllowExceedCreditLimit,
                this.repositoryItemCheckEdit_HasBonusPoint});
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.gvMasterDebtor,
                this.gvDetailConsignment});
            // 
            // gvMasterDebtor
            // 
            this.gvMasterDebtor.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                this.colAccNo,
                this.colCompanyName,
                this.colDesc2,
                this.colRegisterNo,
                this.colAddress1,
                this.colAddress2,
                this.colAddress3,
                this.colAddress4,
                this.colDeliverAddr1,
                this.colDeliverAddr2,
                this.colDeliverAddr3,
                this.colDeliverAddr4,
                this.colAttention,
                this.colPhone1,
                this.colPhone2,
                this.colFax1,
                this.colFax2,
                this.colAreaCode,
                this.colSalesAgent,
                this.colDebtorType,
                this.colNatureOfBusiness,
                this.colWebURL,
                this.colEmailAddress,
                this.colDisplayTerm1,
                this.colCreditLimit,
                this.colAgingOn,
                this.colStatementType,
                this.colCurrencyCode,
                this.colAllowExceedCreditLimit,
                this.colExemptNo,
                this.colExpiryDate,
                this.colPriceCategory,
                this.colTaxType,
                this.colDiscountPercent,
                this.colLastModified,
                this.colLastModifiedUserID,
                this.colCreatedTimeStamp,
                this.colCreatedUserID,
                this.colOverdueLimit,
                this.colHasBonusPoint,
                this.colOpeningBonusPoint,
                this.colIsGroupCompany,
                this.colIsActive});
            this.gvMasterDebtor.GridControl = this.gctrReport;
            this.gvMasterDebtor.Name = "gvMasterDebtor";
            this.gvMasterDebtor.OptionsBehavior.Editable = false;
            this.gvMasterDebtor.OptionsDetail.AllowZoomDetail = false;
            this.gvMasterDebtor.OptionsPrint.ExpandAllDetails = true;
            this.gvMasterDebtor.OptionsPrint.PrintDetails = true;
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            // 
            // colRegisterNo
            // 
            resources.ApplyResources(this.colRegisterNo, "colRegisterNo");
            this.colRegisterNo.FieldName = "RegisterNo";
            this.colRegisterNo.Name = "colRegisterNo";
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
            // colDeliverAddr1
            // 
            resources.ApplyResources(this.colDeliverAddr1, "colDeliverAddr1");
            this.colDeliverAddr1.FieldName = "DeliverAddr1";
            this.colDeliverAddr1.Name = "colDeliverAddr1";
            // 
            // colDeliverAddr2
            // 
            resources.ApplyResources(this.colDeliverAddr2, "colDeliverAddr2");
            this.colDeliverAddr2.FieldName = "DeliverAddr2";
            this.colDeliverAddr2.Name = "colDeliverAddr2";
            // 
            // colDeliverAddr3
            // 
            resources.ApplyResources(this.colDeliverAddr3, "colDeliverAddr3");
            this.colDeliverAddr3.FieldName = "DeliverAddr3";
            this.colDeliverAddr3.Name = "colDeliverAddr3";
            // 
            // colDeliverAddr4
            // 
            resources.ApplyResources(this.colDeliverAddr4, "colDeliverAddr4");
            this.colDeliverAddr4.FieldName = "DeliverAddr4";
            this.colDeliverAddr4.Name = "colDeliverAddr4";
            // 
            // colAttention
            // 
            resources.ApplyResources(this.colAttention, "colAttention");
            this.colAttention.FieldName = "Attention";
            this.colAttention.Name = "colAttention";
            // 
            // colPhone1
            // 
            resources.ApplyResources(this.colPhone1, "colPhone1");
            this.colPhone1.FieldName = "Phone1";
            this.colPhone1.Name = "colPhone1";
            // 
            // colPhone2
            // 
            resources.ApplyResources(this.colPhone2, "colPhone2");
            this.colPhone2.FieldName = "Phone2";
            this.colPhone2.Name = "colPhone2";
            // 
            // colFax1
            // 
            resources.ApplyResources(this.colFax1, "colFax1");
            this.colFax1.FieldName = "Fax1";
            this.colFax1.Name = "colFax1";
            // 
            // colFax2
            // 
            resources.ApplyResources(this.colFax2, "colFax2");
            this.colFax2.FieldName = "Fax2";
            this.colFax2.Name = "colFax2";
            // 
            // colAreaCode
            // 
            resources.ApplyResources(this.colAreaCode, "colAreaCode");
            this.colAreaCode.FieldName = "AreaCode";
            this.colAreaCode.Name = "colAreaCode";
            // 
            // colSalesAgent
            // 
            resources.ApplyResources(this.colSalesAgent, "colSalesAgent");
            this.colSalesAgent.FieldName = "SalesAgent";
            this.colSalesAgent.Name = "colSalesAgent";
            // 
            // colDebtorType
            // 
            resources.ApplyResources(this.colDebtorType, "colDebtorType");
            this.colDebtorType.FieldName = "DebtorType";
            this.colDebtorType.Name = "colDebtorType";
            // 
            // colNatureOfBusiness
            // 
            resources.ApplyResources(this.colNatureOfBusiness, "colNatureOfBusiness");
            this.colNatureOfBusiness.FieldName = "NatureOfBusiness";
            this.colNatureOfBusiness.Name = "colNatureOfBusiness";
            // 
            // colWebURL
            // 
            resources.ApplyResources(this.colWebURL, "colWebURL");
            this.colWebURL.FieldName = "WebURL";
            this.colWebURL.Name = "colWebURL";
            // 
            // colEmailAddress
            // 
            resources.ApplyResources(this.colEmailAddress, "colEmailAddress");
            this.colEmailAddress.FieldName = "EmailAddress";
            this.colEmailAddress.Name = "colEmailAddress";
            // 
            // colDisplayTerm1
            // 
            resources.ApplyResources(this.colDisplayTerm1, "colDisplayTerm1");
            this.colDisplayTerm1.FieldName = "DisplayTerm";
            this.colDisplayTerm1.Name = "colDisplayTerm1";
            // 
            // colCreditLimit
            // 
            resources.ApplyResources(this.colCreditLimit, "colCreditLimit");
            this.colCreditLimit.FieldName = "CreditLimit";
            this.colCreditLimit.Name = "colCreditLimit";
            // 
            // colAgingOn
            // 
            resources.ApplyResources(this.colAgingOn, "colAgingOn");
            this.colAgingOn.FieldName = "AgingOn";
            this.colAgingOn.Name = "colAgingOn";
            // 
            // colStatementType
            // 
            resources.ApplyResources(this.colStatementType, "colStatementType");
            this.colStatementType.FieldName = "StatementType";
            this.colStatementType.Name = "colStatementType";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colAllowExceedCreditLimit
            // 
            resources.ApplyResources(this.colAllowExceedCreditLimit, "colAllowExceedCreditLimit");
            this.colAllowExceedCreditLimit.ColumnEdit = this.repositoryItemCheckEdit_AllowExceedCreditLimit;
            this.colAllowExceedCreditLimit.FieldName = "AllowExceedCreditLimit";
            this.colAllowExceedCreditLimit.Name = "colAllowExceedCreditLimit";
            // 
            // repositoryItemCheckEdit_AllowExceedCreditLimit
            // 
            this.repositoryItemCheckEdit_AllowExceedCreditLimit.AllowFocused = false;
            resources.ApplyResources(this.repositoryItemCheckEdit_AllowExceedCreditLimit, "repositoryItemCheckEdit_AllowExceedCreditLimit");
            this.repositoryItemCheckEdit_AllowExceedCreditLimit.Name = "repositoryItemCheckEdit_AllowExceedCreditLimit";
            this.repositoryItemCheckEdit_AllowExceedCreditLimit.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_AllowExceedCreditLimit.ValueChecked = "T";
            this.repositoryItemCheckEdit_AllowExceedCreditLimit.ValueUnchecked = "F";
            // 
            // colExemptNo
            // 
            resources.ApplyResources(this.colExemptNo, "colExemptNo");
            this.colExemptNo.FieldName = "ExemptNo";
            this.colExemptNo.Name = "colExemptNo";
            // 
            // colExpiryDate
            // 
            resources.ApplyResources(this.colExpiryDate, "colExpiryDate");
            this.colExpiryDate.FieldName = "ExpiryDate";
            this.colExpiryDate.Name = "colExpiryDate";
            // 
            // colPriceCategory
            // 
            resources.ApplyResources(this.colPriceCategory, "colPriceCategory");
            this.colPriceCategory.FieldName = "PriceCategory";
            this.colPriceCategory.Name = "colPriceCategory";
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            // 
            // colDiscountPercent
            // 
            resources.ApplyResources(this.colDiscountPercent, "colDiscountPercent");
            this.colDiscountPercent.FieldName = "DiscountPercent";
            this.colDiscountPercent.Name = "colDiscountPercent";
            // 
            // colLastModified
            // 
            resources.ApplyResources(this.colLastModified, "colLastModified");
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            // 
            // colLastModifiedUserID
            // 
            resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
            this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID.Name = "colLastModifiedUserID";
            // 
            // colCreatedTimeStamp
            // 
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            // 
            // colOverdueLimit
            // 
            resources.ApplyResources(this.colOverdueLimit, "colOverdueLimit");
            this.colOverdueLimit.FieldName = "OverdueLimit";
            this.colOverdueLimit.Name = "colOverdueLimit";
            // 
            // colHasBonusPoint
            // 
            resources.ApplyResources(this.colHasBonusPoint, "colHasBonusPoint");
            this.colHasBonusPoint.ColumnEdit = this.repositoryItemCheckEdit_HasBonusPoint;
            this.colHasBonusPoint.FieldName = "HasBonusPoint";
            this.colHasBonusPoint.Name = "colHasBonusPoint";
            // 
            // repositoryItemCheckEdit_HasBonusPoint
            // 
            this.repositoryItemCheckEdit_HasBonusPoint.AllowFocused = false;
            resources.ApplyResources(this.repositoryItemCheckEdit_HasBonusPoint, "repositoryItemCheckEdit_HasBonusPoint");
            this.repositoryItemCheckEdit_HasBonusPoint.Name = "repositoryItemCheckEdit_HasBonusPoint";
            this.repositoryItemCheckEdit_HasBonusPoint.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_HasBonusPoint.ValueChecked = "T";
            this.repositoryItemCheckEdit_HasBonusPoint.ValueUnchecked = "F";
            // 
            // colOpeningBonusPoint
            // 
            resources.ApplyResources(this.colOpeningBonusPoint, "colOpeningBonusPoint");
            this.colOpeningBonusPoint.FieldName = "OpeningBonusPoint";
            this.colOpeningBonusPoint.Name = "colOpeningBonusPoint";
            // 
            // colIsGroupCompany
            // 
            resources.ApplyResources(this.colIsGroupCompany, "colIsGroupCompany");
            this.colIsGroupCompany.ColumnEdit = this.repositoryItemCheckEdit_IsGroupCompany;
            this.colIsGroupCompany.FieldName = "IsGroupCompany";
            this.colIsGroupCompany.Name = "colIsGroupCompany";
            // 
            // repositoryItemCheckEdit_IsGroupCompany
            // 
            this.repositoryItemCheckEdit_IsGroupCompany.AllowFocused = false;
            resources.ApplyResources(this.repositoryItemCheckEdit_IsGroupCompany, "repositoryItemCheckEdit_IsGroupCompany");
            this.repositoryItemCheckEdit_IsGroupCompany.Name = "repositoryItemCheckEdit_IsGroupCompany";
            this.repositoryItemCheckEdit_IsGroupCompany.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_IsGroupCompany.ValueChecked = "T";
            this.repositoryItemCheckEdit_IsGroupCompany.ValueUnchecked = "F";
            // 
            // colIsActive
            // 
            resources.ApplyResources(this.colIsActive, "colIsActive");
            this.colIsActive.ColumnEdit = this.repositoryItemCheckEdit_IsActive;
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            // 
            // repositoryItemCheckEdit_IsActive
            // 
            this.repositoryItemCheckEdit_IsActive.AllowFocused = false;
            resources.ApplyResources(this.repositoryItemCheckEdit_IsActive, "repositoryItemCheckEdit_IsActive");
            this.repositoryItemCheckEdit_IsActive.Name = "repositoryItemCheckEdit_IsActive";
            this.repositoryItemCheckEdit_IsActive.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_IsActive.ValueChecked = "T";
            this.repositoryItemCheckEdit_IsActive.ValueUnchecked = "F";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.ValueChecked = "T";
            this.repositoryItemCheckEdit2.ValueUnchecked = "F";
            // 
            // repositoryItemCheckEdit3
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            this.repositoryItemCheckEdit3.ValueChecked = "T";
            this.repositoryItemCheckEdit3.ValueUnchecked = "F";
            // 
            // repositoryItemCheckEdit4
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit4, "repositoryItemCheckEdit4");
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            this.repositoryItemCheckEdit4.ValueChecked = "T";
            this.repositoryItemCheckEdit4.ValueUnchecked = "F";
            // 
            // panelCriteria
            // 
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.gbReport);
            this.panelCriteria.Controls.Add(this.chkedtShowZero);
            this.panelCriteria.Controls.Add(this.groupBoxFilterOptions);
            this.panelCriteria.Controls.Add(this.groupBoxSortBy);
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            // 
            // gbReport
            // 
            this.gbReport.Controls.Add(this.chkedtShowCriteria);
            resources.ApplyResources(this.gbReport, "gbReport");
            this.gbReport.Name = "gbReport";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            // 
            // chkedtShowZero
            // 
            resources.ApplyResources(this.chkedtShowZero, "chkedtShowZero");
            this.chkedtShowZero.Name = "chkedtShowZero";
            this.chkedtShowZero.Properties.Caption = resources.GetString("chkedtShowZero.Properties.Caption");
            // 
            // groupBoxFilterOptions
            // 
            this.groupBoxFilterOptions.Controls.Add(this.xtraTabControl2);
            resources.ApplyResources(this.groupBoxFilterOptions, "groupBoxFilterOptions");
            this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
            // 
            // xtraTabControl2
            // 
            resources.ApplyResources(this.xtraTabControl2, "xtraTabControl2");
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPage3;
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                this.xtraTabPage3,
                this.xtraTabPage4});
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.ucDebtorTypeSelector1);
            this.xtraTabPage3.Controls.Add(this.label1);
            this.xtraTabPage3.Controls.Add(this.label4);
            this.xtraTabPage3.Controls.Add(this.ucDebtorSelector1);
            this.xtraTabPage3.Controls.Add(this.label6);
            this.xtraTabPage3.Controls.Add(this.ucSalesAgentSelector1);
            this.xtraTabPage3.Controls.Add(this.label3);
            this.xtraTabPage3.Controls.Add(this.ucAreaSelector1);
            this.xtraTabPage3.Controls.Add(this.ucCurrencySelector1);
            this.xtraTabPage3.Controls.Add(this.label5);
            this.xtraTabPage3.Name = "xtraTabPage3";
            resources.ApplyResources(this.xtraTabPage3, "xtraTabPage3");
            // 
            // ucDebtorTypeSelector1
            // 
            this.ucDebtorTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDebtorTypeSelector1.Appearance.BackColor")));
            this.ucDebtorTypeSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ucDebtorSelector1
            // 
            this.ucDebtorSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDebtorSelector1.Appearance.BackColor")));
            this.ucDebtorSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucDebtorSelector1, "ucDebtorSelector1");
            this.ucDebtorSelector1.Name = "ucDebtorSelector1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // ucSalesAgentSelector1
            // 
            this.ucSalesAgentSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSalesAgentSelector1.Appearance.BackColor")));
            this.ucSalesAgentSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ucAreaSelector1
            // 
            this.ucAreaSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAreaSelector1.Appearance.BackColor")));
            this.ucAreaSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // ucCurrencySelector1
            // 
            this.ucCurrencySelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCurrencySelector1.Appearance.BackColor")));
            this.ucCurrencySelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.ucDepartmentSelector1);
            this.xtraTabPage4.Controls.Add(this.ucProjectSelector1);
            this.xtraTabPage4.Controls.Add(this.ucLocationSelector1);
            this.xtraTabPage4.Controls.Add(this.ucItemTypeSelector1);
            this.xtraTabPage4.Controls.Add(this.ucItemGroupSelector1);
            this.xtraTabPage4.Controls.Add(this.ucItemSelector1);
            this.xtraTabPage4.Controls.Add(this.label11);
            this.xtraTabPage4.Controls.Add(this.label2);
            this.xtraTabPage4.Controls.Add(this.label7);
            this.xtraTabPage4.Controls.Add(this.label8);
            this.xtraTabPage4.Controls.Add(this.label9);
            this.xtraTabPage4.Controls.Add(this.label10);
            this.xtraTabPage4.Name = "xtraTabPage4";
            resources.ApplyResources(this.xtraTabPage4, "xtraTabPage4");
            // 
            // ucDepartmentSelector1
            // 
            this.ucDepartmentSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDepartmentSelector1.Appearance.BackColor")));
            this.ucDepartmentSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucDepartmentSelector1, "ucDepartmentSelector1");
            this.ucDepartmentSelector1.Name = "ucDepartmentSelector1";
            // 
            // ucProjectSelector1
            // 
            this.ucProjectSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucProjectSelector1.Appearance.BackColor")));
            this.ucProjectSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucProjectSelector1, "ucProjectSelector1");
            this.ucProjectSelector1.Name = "ucProjectSelector1";
            // 
            // ucLocationSelector1
            // 
            this.ucLocationSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucLocationSelector1.Appearance.BackColor")));
            this.ucLocationSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.ItemLocation;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // ucItemTypeSelector1
            // 
            this.ucItemTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemTypeSelector1.Appearance.BackColor")));
            this.ucItemTypeSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // ucItemGroupSelector1
            // 
            this.ucItemGroupSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemGroupSelector1.Appearance.BackColor")));
            this.ucItemGroupSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // ucItemSelector1
            // 
            this.ucItemSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemSelector1.Appearance.BackColor")));
            this.ucItemSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            this.ucItemSelector1.Name = "ucItemSelector1";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // groupBoxSortBy
            // 
            this.groupBoxSortBy.Controls.Add(this.radioGroupSortBy);
            resources.ApplyResources(this.groupBoxSortBy, "groupBoxSortBy");
            this.groupBoxSortBy.Name = "groupBoxSortBy";
            // 
            // radioGroupSortBy
            // 
            resources.ApplyResources(this.radioGroupSortBy, "radioGroupSortBy");
            this.radioGroupSortBy.Name = "radioGroupSortBy";
            this.radioGroupSortBy.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupSortBy.Properties.Items"), resources.GetString("radioGroupSortBy.Properties.Items1")),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupSortBy.Properties.Items2"), resources.GetString("radioGroupSortBy.Properties.Items3"))});
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
            this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // popupMenuReport
            // 
            this.popupMenuReport.Manager = this.barManager1;
            this.popupMenuReport.Name = "popupMenuReport";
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
                this.barReportOptions});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 8;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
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
            this.barSubItem1.Id = 5;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
                new DevExpress.XtraBars.LinkPersistInfo(this.barReportOptions, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 6;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barDesignReport_ItemClick);
            // 
            // barReportOptions
            // 
            resources.ApplyResources(this.barReportOptions, "barReportOptions");
            this.barReportOptions.Id = 7;
            this.barReportOptions.Name = "barReportOptions";
            this.barReportOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barReportOptions_ItemClick);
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
            this.panelMiddle.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.panelMiddle, "panelMiddle");
            this.panelMiddle.Name = "panelMiddle";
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
            this.xtraTabPage1.Controls.Add(this.gctrReport);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.printButton);
            this.panelBottom.Controls.Add(this.previewButton);
            this.panelBottom.Controls.Add(this.sbtnInquiry);
            this.panelBottom.Controls.Add(this.sbtnClose);
            this.panelBottom.Controls.Add(this.sbtnToggleOptions);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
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
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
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
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOption_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Consignment2.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormConsignmentBalance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelMiddle);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormConsignmentBalance";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormConsignmentBalance_FormClosed);
            this.Load += new System.EventHandler(this.FormConsignmentBalance_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormConsignmentBalance_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailConsignment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterDebtor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_AllowExceedCreditLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_HasBonusPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsGroupCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowZero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).EndInit();
            this.groupBoxFilterOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
            this.xtraTabControl2.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            this.xtraTabPage3.PerformLayout();
            this.xtraTabPage4.ResumeLayout(false);
            this.xtraTabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxSortBy)).EndInit();
            this.groupBoxSortBy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).EndInit();
            this.panelMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here: myFormHelper must exist before InitializeUserControls and
        /// InitializeSettings, because both read myFormHelper.Criteria. The options toggle and the
        /// design item stay disabled until the first inquiry enables them. RefreshDesignReport runs
        /// once now and again on each access-right change through the listener.
        /// </summary>
        public FormConsignmentBalance(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();

            // Runs after the designer code so it sees every control already created.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;

            // Both buttons get the same report type and connection before the user can click them.
            previewButton.ReportType = "Outstanding Consignment";
            previewButton.SetDBSetting(myDBSetting);
            printButton.ReportType = "Outstanding Consignment";
            printButton.SetDBSetting(myDBSetting);


            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            // Replaces the designer captions with localized text, keeping the item order that
            // sbtnInquiry depends on.
            radioGroupSortBy.Properties.Items[0].Description = Localizer.GetString(SortByOption.DebtorCode);
            radioGroupSortBy.Properties.Items[1].Description = Localizer.GetString(SortByOption.DebtorName);

            // Created before the script object and the control setup below, which all read from
            // it.
            myFormHelper = ConsignmentFormHelper.Create(myDBSetting);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "OutstandingConsignment");

            EnablingOthersGroup();

            // sbtnInquiry sets both back to enabled after the first query.
            sbtnToggleOptions.Enabled = false;
            barBtnDesignReport.Enabled = false;

            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();
            // One layout customizer per view, both keyed by this form's Name.
            new CustomizeGridLayout(myDBSetting, Name, gvMasterDebtor);
            new CustomizeGridLayout(myDBSetting, Name, gvDetailConsignment);
            GridViewUtils.SetEvenOddRowAppearance(this.gvMasterDebtor);
            GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvDetailConsignment);
            RefreshDesignReport();

            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Consignment2.htm");

            // Records that the window was opened, using the login user ID in the localized
            // message.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(OutstandingConsignmentStringId.OpenedOutstandingConsignmentWindow, myUserAuthentication.LoginUserID), "");
        }
        #endregion

        #region Other User Controls Initializion
        /// <summary>
        /// Each selector is given the matching filter object from myFormHelper.Criteria.
        /// sbtnInquiry copies only the sort order and show-criteria flag into the criteria, so
        /// every other filter reaches the query only through these shared objects.
        /// </summary>
        private void InitializeUserControls()
        {
            //Initial Debtor Filter
            ucDebtorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorFilter, true, false);

            //Initial Other Filter
            ucSalesAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.SalesAgentFilter);
            ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
            ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);
            ucDebtorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorTypeFilter);


            //Initial Item Filter
            ucItemSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemFilter);
            ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemGroupFilter);
            ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemTypeFilter);
            ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.LocationFilter);
            ucProjectSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ProjectNoFilter);
            ucDepartmentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DepartmentNoFilter);


        }
        #endregion

        #region Private Method


        #region Other Initialisze
        /// <summary>
        /// Restores the last saved sort order and show-criteria flag from the criteria that the
        /// helper loaded.
        /// </summary>
        private void InitializeSettings()
        {
            radioGroupSortBy.SelectedIndex = myFormHelper.Criteria.SortBy;
            chkedtShowCriteria.Checked = myFormHelper.Criteria.ShowCriteria;

        }

        /// <summary>
        /// Registers the "BalQty" field under the "Quantity" key before InitControls applies the
        /// utility to this form's controls.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil myFormControlUtil = new FormControlUtil(this.myDBSetting, false);
            myFormControlUtil.AddField("BalQty", "Quantity");
     
            myFormControlUtil.InitControls(this);
        }
        #endregion

        #region Event
        /// <summary>
        /// Flips the criteria panel, and the caption names the next action: after the panel is
        /// shown the button reads "hide options", after it is hidden "show options".
        /// </summary>
        private void sbtnToggleOption_Click(object sender, EventArgs e)
        {
            panelCriteria.Visible = !panelCriteria.Visible;
            if (panelCriteria.Visible)
                sbtnToggleOptions.Text = Localizer.GetString(OutstandingConsignmentStringId.Code_HideOptions);
            else
                sbtnToggleOptions.Text = Localizer.GetString(OutstandingConsignmentStringId.Code_ShowOptions);

        }

        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            EnablingOthersGroup();
        }

        private void EnablingOthersGroup()
        {
        }



        private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e)
        {
            EnablingOthersGroup();
        }


        /// <summary>
        /// Runs the query and rebinds the grid. The order matters: the criteria are updated before
        /// Inquire, and the script hook sees the DataSet before the grid binds to it, so a script
        /// can change its tables first.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {

            // The previous cursor is restored at the end of the method.
            Cursor old = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            
            myFormHelper.Criteria.SortBy = radioGroupSortBy.SelectedIndex;
            myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
            // The show-zero choice travels only as this argument, not through the criteria.
            myFormHelper.Inquire(chkedtShowZero.Checked);
            
			FormInquiryEventArgs args = new FormInquiryEventArgs(this, myFormHelper.dsConsignment);
			myScriptObject.RunMethod("OnFormInquiry", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });

            // If the result has no "Debtor" table, the grid keeps whatever data source it had
            // before.
            if (myFormHelper.dsConsignment.Tables["Debtor"] != null)
            {
                gctrReport.DataSource = myFormHelper.dsConsignment.Tables["Debtor"];
            }

            // The grid is initialized before the level node is added. The node name must equal the
            // name of the DataRelation in dsConsignment that links debtors to consignments, or the
            // detail rows will not show.
            gctrReport.ForceInitialize();
            gctrReport.LevelTree.Nodes.Add("DebtorConsignmentRelation", gvDetailConsignment);
            gvDetailConsignment.ViewCaption = Localizer.GetString(OutstandingConsignmentStringId.OutstandingConsignmentDetails);

            // The ascending sort on AccNo is overwritten by the branch below. Index 0 (DebtorCode)
            // sorts by AccNo; any other index clears that sort and sorts by CompanyName.
            colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            if (radioGroupSortBy.SelectedIndex == (int)SortByOption.DebtorCode)
            {
                colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else
            {
                colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }


            sbtnToggleOptions.Enabled = true;
            barBtnDesignReport.Enabled = true;

            // Shows the criteria text of this run on the criteria tab.
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

            // Logs the inquiry together with the readable criteria text as the detail.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(OutstandingConsignmentStringId.InquiredOutstandingConsignment, myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);
            Cursor.Current = old;
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// F9 runs the inquiry, F8 previews, F7 prints and F6 toggles the options panel. Each key
        /// acts only while its button is enabled, so F6 does nothing before the first inquiry.
        /// </summary>
        private void FormConsignmentBalance_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sbtnInquiry.Enabled)
                    sbtnInquiry.PerformClick();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (previewButton.Enabled)
                    previewButton.PerformClick();
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (printButton.Enabled)
                    printButton.PerformClick();
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled)
                    sbtnToggleOptions.PerformClick();
            }
        }
        #endregion

        #region Preview Button Event
        /// <summary>
        /// An empty grid triggers an inquiry first; that happens even when the preview access check
        /// that follows then fails. The show-criteria flag is copied again because it may have
        /// changed since the last inquiry. The finally block restores the cursor even if the
        /// preview throws.
        /// </summary>
        private void previewButton_Preview(object sender, PrintEventArgs e)
        {
            if (gctrReport.DataSource == null)
            {
                sbtnInquiry.PerformClick();
            }

            // Returns quietly when the user lacks the preview right; the form itself takes no
            // other action.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_REPORT_OUTCSGN_PREVIEW", this))
                return;

            Cursor old = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
                myFormHelper.PreviewReport(e.DefaultReport);
            }
            finally
            {
                Cursor.Current = old;
            }

        }
        #endregion

        #region Print Button Event
        /// <summary>
        /// Same sequence as preview: inquire when nothing is bound, check the print right, copy the
        /// show-criteria flag, then print with the button's default report.
        /// </summary>
        private void printButton_Print(object sender, PrintEventArgs e)
        {
            if (gctrReport.DataSource == null)
            {
                sbtnInquiry.PerformClick();
            }

            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_REPORT_OUTCSGN_PRINT", this))
                return;

            Cursor old = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
                myFormHelper.PrintReport(e.DefaultReport);
            }
            finally
            {
                Cursor.Current = old;
            }
        }
        #endregion
        #endregion
        #region Open Designer
        /// <summary>
        /// Performs no access check of its own. RefreshDesignReport controls whether the item is
        /// visible, and it is enabled only after the first inquiry.
        /// </summary>
        private void barDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
            myFormHelper.DesignReport();
        }

        /// <summary>
        /// The options are saved after the dialog closes, and nothing here checks how the dialog
        /// was closed.
        /// </summary>
        private void barReportOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }
        #endregion

        /// <summary>
        /// Saves settings such as the sort order and show-criteria flag copied into the criteria. A
        /// failure while saving is swallowed, so closing never fails on it. The null check stops a
        /// second close from saving again.
        /// </summary>
        private void FormConsignmentBalance_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myFormHelper != null)
            {
                try
                {
                    myFormHelper.SaveSetting();
                }
                catch
                {
                    // Since this is non critical, we just ignore if we can't save the setting
                }
                myFormHelper = null;
            }
        }

        /// <summary>
        /// Script initialization runs at Load rather than in the constructor, so the script sees
        /// fully built and initialized controls.
        /// </summary>
        private void FormConsignmentBalance_Load(object sender, EventArgs e)
        {
            FormInitialize();
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            // Calls the script's OnFormInitialize with the form and event arguments.
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
        }

        /// <summary>
        /// Refresh Design Report visibility base on permission.
        /// </summary>
        private void RefreshDesignReport()
        {
            // Called from the constructor and again by the access-right listener each time rights
            // change.
            bool visible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = visible.ToBarItemVisibility();
        }

        /// <summary>
        /// Base argument type for script hooks. It holds the form and exposes its panels, result
        /// tab control and connection settings, so scripts can change the layout.
        /// </summary>
        public class FormEventArgs
        {
            private FormConsignmentBalance myForm;

            public FormEventArgs(FormConsignmentBalance form)
            {
                myForm = form;
            }

            public PanelControl PanelCriteriaBasic { get { return myForm.panelCriteria; } }

            public PanelControl PanelGrid { get { return myForm.panelMiddle; } }

            public PanelControl PanelButtons { get { return myForm.panelBottom; } }

            /// <summary>
            /// The result/criteria tab control holding the grid and memo, not the filter tab
            /// control.
            /// </summary>
            public DevExpress.XtraTab.XtraTabControl TabControl { get { return myForm.xtraTabControl1; } }

            public DBSetting DBSetting { get { return myForm.myDBSetting; } }

          
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormConsignmentBalance form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Carries the same DataSet object that sbtnInquiry binds right after the hook, so changes
        /// a script makes to it show in the grid.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            private DataSet myResultDataSet;

            public FormInquiryEventArgs(FormConsignmentBalance form, DataSet resultDataSet)
                : base(form)
            {
                myResultDataSet = resultDataSet;
            }

            public DataSet ResultDataSet { get { return myResultDataSet; } }

            /// <summary>
            /// Returns null rather than throwing when the result has no "Debtor" table, the same
            /// table the grid binds to.
            /// </summary>
            public DataTable ResultTable
            {
                get
                {
                    if (myResultDataSet.Tables.Contains("Debtor") == false)
                        return null;

                    return myResultDataSet.Tables["Debtor"];
                }
            }

            /// <summary>
            /// Returns the "Consignment" table, or null when the result lacks it.
            /// </summary>
            public DataTable ResultDetailTable
            {
                get
                {
                    if (myResultDataSet.Tables.Contains("Consignment") == false)
                        return null;

                    return myResultDataSet.Tables["Consignment"];
                }
            }
        }

    }
}
