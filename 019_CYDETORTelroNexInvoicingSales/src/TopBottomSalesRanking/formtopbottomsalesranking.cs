/*
 * Builds a window where the user picks a date range, document types, ranking type, order and
 * count, then shows a ranked master-detail grid and offers preview, print and report design for
 * the same result. The main path runs from the criteria controls into the helper's Criteria
 * object, through the helper's ReportOptions and Inquire calls, and then into the grid and the
 * read-only criteria memo. That Criteria object is the shared state: the constructor loads it into
 * the controls, and Inquiry, preview, print and design write it back from the controls. Script
 * hooks run once the form is set up and after each inquiry. Settings are saved when the form
 * closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Localization;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using DevExpress.Utils;
using DevExpress.XtraBars;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.Scripting;
using GridViewUtils = CYDETOR.TelroNex.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.Invoicing.Sales.TopBottomSalesRanking {
    /// <summary>
    /// Attribute from the application framework, applied to the whole form class.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormTopBottomSalesRanking : XtraForm {
        protected UserAuthentication myUserAuthentication;

        private System.ComponentModel.IContainer components;
        private DBSetting myDBSetting;
        /// <summary>
        /// Holds the Criteria object shared by the inquiry, preview, print and design paths; it is
        /// set to null once settings are saved on close.
        /// </summary>
        private TopBottomSalesRankingFormHelper myFormHelper;
        private PanelHeader panelHeader1;
        private PanelControl panelBottom;
        private SimpleButton sbtnInquiry;
        private SimpleButton sbtnClose;
        private PanelControl panelGrid;
        private PanelControl panelCriteria;
        private SimpleButton sbtnToggleOptions;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private GridControl gctrReport;
        private GridView gvDetail;
        private GridView gvMaster;
        private GroupControl gbFilter;
        private GroupControl gbOther;
        private CheckEdit chkedtIncludeCN;
        private CheckEdit chkedtIncludeCS;
        private CheckEdit chkedtIncludeDN;
        private CheckEdit chkedtIncludeIV;
        private DateEdit dateEditTo;
        private DateEdit dateEditFrom;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.CheckEdit chkedtShowDetail;
        private DevExpress.XtraEditors.GroupControl gbReport;
        /// <summary>
        /// Alias of dateEditFrom, set in InitializeUserControls; the validation in Inquiry reads
        /// the range through these aliases.
        /// </summary>
        private DateEdit myFromDateEdit;
        private DateEdit myToDateEdit;
        private MemoEdit memoEdit_Criteria;
        private ComboBoxEdit cbRankingType;
        private Label label5;
        private ComboBoxEdit cbSequence;
        private SpinEdit spinEditNoofRanking;
        private CheckEdit chkedtIncludePOS;
        private PreviewButton previewButton1;
        private PrintButton printButton1;
        private GridColumn colDesc2;
        private GridColumn colDescription;
        private GridColumn colName;
        private ComboBoxEdit cbItem;
        private Label lblItem;
        private GridColumn colTotalSales;
        private GridColumn colTotalSales1;
        private GridColumn colDocDate;
        private GridColumn colDocNo;
        private GridColumn colQty;
        private GridColumn colQty1;
        private BarManager barManager1;
        private Bar bar1;
        private BarSubItem barSubItem1;
        private BarButtonItem barBtnDesignReport;
        private BarButtonItem barReportOptions;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;

        /// <summary>
        /// Read once in the constructor; it decides whether the POS checkbox is shown and how the
        /// document-type check in Inquiry treats it.
        /// </summary>
        private bool myIsPOSTableInstalled;
        /// <summary>
        /// Script object that receives the OnFormInitialize and OnFormInquiry calls.
        /// </summary>
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;

        #region Override Methods
        /// <summary>
        /// Frees the designer's component container, which owns barManager1, and then the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Designer layout: gvMaster is the grid's main view, and gvDetail is attached as the level
        /// template under the relation "Level1". Master columns bind Name, Description, Desc2,
        /// TotalSales and Qty; detail columns bind DocNo, DocDate, TotalSales and Qty. Sizes and
        /// captions come from resources, and the button, combo, bar and form events are wired to
        /// the handlers below.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTopBottomSalesRanking));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalSales1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalSales = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowDetail = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.chkedtIncludePOS = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtIncludeDN = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtIncludeCS = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtIncludeCN = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtIncludeIV = new DevExpress.XtraEditors.CheckEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.cbItem = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblItem = new System.Windows.Forms.Label();
            this.spinEditNoofRanking = new DevExpress.XtraEditors.SpinEdit();
            this.cbSequence = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbRankingType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit_Criteria = new DevExpress.XtraEditors.MemoEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
            this.gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowDetail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludePOS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeDN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeCS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeCN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeIV.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditNoofRanking.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSequence.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRankingType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gvDetail
            // 
            resources.ApplyResources(this.gvDetail, "gvDetail");
            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocNo,
            this.colDocDate,
            this.colTotalSales1,
            this.colQty1});
            this.gvDetail.GridControl = this.gctrReport;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsBehavior.Editable = false;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colTotalSales1
            // 
            resources.ApplyResources(this.colTotalSales1, "colTotalSales1");
            this.colTotalSales1.FieldName = "TotalSales";
            this.colTotalSales1.Name = "colTotalSales1";
            // 
            // colQty1
            // 
            resources.ApplyResources(this.colQty1, "colQty1");
            this.colQty1.FieldName = "Qty";
            this.colQty1.Name = "colQty1";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            // 
            // 
            // 
            this.gctrReport.EmbeddedNavigator.AccessibleDescription = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleDescription");
            this.gctrReport.EmbeddedNavigator.AccessibleName = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleName");
            this.gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gctrReport.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gctrReport.EmbeddedNavigator.Anchor")));
            this.gctrReport.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImage")));
            this.gctrReport.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImageLayout")));
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Append.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrReport.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gctrReport.EmbeddedNavigator.ImeMode")));
            this.gctrReport.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gctrReport.EmbeddedNavigator.MaximumSize")));
            this.gctrReport.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gctrReport.EmbeddedNavigator.TextLocation")));
            this.gctrReport.EmbeddedNavigator.ToolTip = resources.GetString("gctrReport.EmbeddedNavigator.ToolTip");
            this.gctrReport.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gctrReport.EmbeddedNavigator.ToolTipIconType")));
            this.gctrReport.EmbeddedNavigator.ToolTipTitle = resources.GetString("gctrReport.EmbeddedNavigator.ToolTipTitle");
            gridLevelNode1.LevelTemplate = this.gvDetail;
            gridLevelNode1.RelationName = "Level1";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrReport.MainView = this.gvMaster;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster,
            this.gvDetail});
            // 
            // gvMaster
            // 
            resources.ApplyResources(this.gvMaster, "gvMaster");
            this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colDescription,
            this.colDesc2,
            this.colTotalSales,
            this.colQty});
            this.gvMaster.GridControl = this.gctrReport;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsBehavior.Editable = false;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            // 
            // colTotalSales
            // 
            resources.ApplyResources(this.colTotalSales, "colTotalSales");
            this.colTotalSales.FieldName = "TotalSales";
            this.colTotalSales.Name = "colTotalSales";
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            // 
            // panelCriteria
            // 
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.gbReport);
            this.panelCriteria.Controls.Add(this.gbOther);
            this.panelCriteria.Controls.Add(this.gbFilter);
            this.panelCriteria.Name = "panelCriteria";
            // 
            // gbReport
            // 
            resources.ApplyResources(this.gbReport, "gbReport");
            this.gbReport.Controls.Add(this.chkedtShowDetail);
            this.gbReport.Controls.Add(this.chkedtShowCriteria);
            this.gbReport.Name = "gbReport";
            // 
            // chkedtShowDetail
            // 
            resources.ApplyResources(this.chkedtShowDetail, "chkedtShowDetail");
            this.chkedtShowDetail.Name = "chkedtShowDetail";
            this.chkedtShowDetail.Properties.AccessibleDescription = resources.GetString("chkedtShowDetail.Properties.AccessibleDescription");
            this.chkedtShowDetail.Properties.AccessibleName = resources.GetString("chkedtShowDetail.Properties.AccessibleName");
            this.chkedtShowDetail.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowDetail.Properties.AutoHeight")));
            this.chkedtShowDetail.Properties.Caption = resources.GetString("chkedtShowDetail.Properties.Caption");
            this.chkedtShowDetail.Properties.DisplayValueChecked = resources.GetString("chkedtShowDetail.Properties.DisplayValueChecked");
            this.chkedtShowDetail.Properties.DisplayValueGrayed = resources.GetString("chkedtShowDetail.Properties.DisplayValueGrayed");
            this.chkedtShowDetail.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowDetail.Properties.DisplayValueUnchecked");
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.AccessibleDescription = resources.GetString("chkedtShowCriteria.Properties.AccessibleDescription");
            this.chkedtShowCriteria.Properties.AccessibleName = resources.GetString("chkedtShowCriteria.Properties.AccessibleName");
            this.chkedtShowCriteria.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowCriteria.Properties.AutoHeight")));
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            this.chkedtShowCriteria.Properties.DisplayValueChecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueChecked");
            this.chkedtShowCriteria.Properties.DisplayValueGrayed = resources.GetString("chkedtShowCriteria.Properties.DisplayValueGrayed");
            this.chkedtShowCriteria.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueUnchecked");
            // 
            // gbOther
            // 
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Controls.Add(this.chkedtIncludePOS);
            this.gbOther.Controls.Add(this.chkedtIncludeDN);
            this.gbOther.Controls.Add(this.chkedtIncludeCS);
            this.gbOther.Controls.Add(this.chkedtIncludeCN);
            this.gbOther.Controls.Add(this.chkedtIncludeIV);
            this.gbOther.Name = "gbOther";
            // 
            // chkedtIncludePOS
            // 
            resources.ApplyResources(this.chkedtIncludePOS, "chkedtIncludePOS");
            this.chkedtIncludePOS.Name = "chkedtIncludePOS";
            this.chkedtIncludePOS.Properties.AccessibleDescription = resources.GetString("chkedtIncludePOS.Properties.AccessibleDescription");
            this.chkedtIncludePOS.Properties.AccessibleName = resources.GetString("chkedtIncludePOS.Properties.AccessibleName");
            this.chkedtIncludePOS.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludePOS.Properties.AutoHeight")));
            this.chkedtIncludePOS.Properties.Caption = resources.GetString("chkedtIncludePOS.Properties.Caption");
            this.chkedtIncludePOS.Properties.DisplayValueChecked = resources.GetString("chkedtIncludePOS.Properties.DisplayValueChecked");
            this.chkedtIncludePOS.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludePOS.Properties.DisplayValueGrayed");
            this.chkedtIncludePOS.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludePOS.Properties.DisplayValueUnchecked");
            // 
            // chkedtIncludeDN
            // 
            resources.ApplyResources(this.chkedtIncludeDN, "chkedtIncludeDN");
            this.chkedtIncludeDN.Name = "chkedtIncludeDN";
            this.chkedtIncludeDN.Properties.AccessibleDescription = resources.GetString("chkedtIncludeDN.Properties.AccessibleDescription");
            this.chkedtIncludeDN.Properties.AccessibleName = resources.GetString("chkedtIncludeDN.Properties.AccessibleName");
            this.chkedtIncludeDN.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludeDN.Properties.AutoHeight")));
            this.chkedtIncludeDN.Properties.Caption = resources.GetString("chkedtIncludeDN.Properties.Caption");
            this.chkedtIncludeDN.Properties.DisplayValueChecked = resources.GetString("chkedtIncludeDN.Properties.DisplayValueChecked");
            this.chkedtIncludeDN.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludeDN.Properties.DisplayValueGrayed");
            this.chkedtIncludeDN.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludeDN.Properties.DisplayValueUnchecked");
            // 
            // chkedtIncludeCS
            // 
            resources.ApplyResources(this.chkedtIncludeCS, "chkedtIncludeCS");
            this.chkedtIncludeCS.Name = "chkedtIncludeCS";
            this.chkedtIncludeCS.Properties.AccessibleDescription = resources.GetString("chkedtIncludeCS.Properties.AccessibleDescription");
            this.chkedtIncludeCS.Properties.AccessibleName = resources.GetString("chkedtIncludeCS.Properties.AccessibleName");
            this.chkedtIncludeCS.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludeCS.Properties.AutoHeight")));
            this.chkedtIncludeCS.Properties.Caption = resources.GetString("chkedtIncludeCS.Properties.Caption");
            this.chkedtIncludeCS.Properties.DisplayValueChecked = resources.GetString("chkedtIncludeCS.Properties.DisplayValueChecked");
            this.chkedtIncludeCS.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludeCS.Properties.DisplayValueGrayed");
            this.chkedtIncludeCS.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludeCS.Properties.DisplayValueUnchecked");
            // 
            // chkedtIncludeCN
            // 
            resources.ApplyResources(this.chkedtIncludeCN, "chkedtIncludeCN");
            this.chkedtIncludeCN.Name = "chkedtIncludeCN";
            this.chkedtIncludeCN.Properties.AccessibleDescription = resources.GetString("chkedtIncludeCN.Properties.AccessibleDescription");
            this.chkedtIncludeCN.Properties.AccessibleName = resources.GetString("chkedtIncludeCN.Properties.AccessibleName");
            this.chkedtIncludeCN.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludeCN.Properties.AutoHeight")));
            this.chkedtIncludeCN.Properties.Caption = resources.GetString("chkedtIncludeCN.Properties.Caption");
            this.chkedtIncludeCN.Properties.DisplayValueChecked = resources.GetString("chkedtIncludeCN.Properties.DisplayValueChecked");
            this.chkedtIncludeCN.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludeCN.Properties.DisplayValueGrayed");
            this.chkedtIncludeCN.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludeCN.Properties.DisplayValueUnchecked");
            // 
            // chkedtIncludeIV
            // 
            resources.ApplyResources(this.chkedtIncludeIV, "chkedtIncludeIV");
            this.chkedtIncludeIV.Name = "chkedtIncludeIV";
            this.chkedtIncludeIV.Properties.AccessibleDescription = resources.GetString("chkedtIncludeIV.Properties.AccessibleDescription");
            this.chkedtIncludeIV.Properties.AccessibleName = resources.GetString("chkedtIncludeIV.Properties.AccessibleName");
            this.chkedtIncludeIV.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludeIV.Properties.AutoHeight")));
            this.chkedtIncludeIV.Properties.Caption = resources.GetString("chkedtIncludeIV.Properties.Caption");
            this.chkedtIncludeIV.Properties.DisplayValueChecked = resources.GetString("chkedtIncludeIV.Properties.DisplayValueChecked");
            this.chkedtIncludeIV.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludeIV.Properties.DisplayValueGrayed");
            this.chkedtIncludeIV.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludeIV.Properties.DisplayValueUnchecked");
            // 
            // gbFilter
            // 
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Controls.Add(this.cbItem);
            this.gbFilter.Controls.Add(this.lblItem);
            this.gbFilter.Controls.Add(this.spinEditNoofRanking);
            this.gbFilter.Controls.Add(this.cbSequence);
            this.gbFilter.Controls.Add(this.cbRankingType);
            this.gbFilter.Controls.Add(this.label5);
            this.gbFilter.Controls.Add(this.dateEditTo);
            this.gbFilter.Controls.Add(this.dateEditFrom);
            this.gbFilter.Controls.Add(this.label4);
            this.gbFilter.Controls.Add(this.label3);
            this.gbFilter.Controls.Add(this.label2);
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Name = "gbFilter";
            // 
            // cbItem
            // 
            resources.ApplyResources(this.cbItem, "cbItem");
            this.cbItem.Name = "cbItem";
            this.cbItem.Properties.AccessibleDescription = resources.GetString("cbItem.Properties.AccessibleDescription");
            this.cbItem.Properties.AccessibleName = resources.GetString("cbItem.Properties.AccessibleName");
            this.cbItem.Properties.AutoHeight = ((bool)(resources.GetObject("cbItem.Properties.AutoHeight")));
            this.cbItem.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbItem.Properties.Buttons"))))});
            this.cbItem.Properties.NullValuePrompt = resources.GetString("cbItem.Properties.NullValuePrompt");
            this.cbItem.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbItem.Properties.NullValuePromptShowForEmptyValue")));
            this.cbItem.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbItem.SelectedIndexChanged += new System.EventHandler(this.cbItem_SelectedIndexChanged);
            // 
            // lblItem
            // 
            resources.ApplyResources(this.lblItem, "lblItem");
            this.lblItem.Name = "lblItem";
            // 
            // spinEditNoofRanking
            // 
            resources.ApplyResources(this.spinEditNoofRanking, "spinEditNoofRanking");
            this.spinEditNoofRanking.Name = "spinEditNoofRanking";
            this.spinEditNoofRanking.Properties.AccessibleDescription = resources.GetString("spinEditNoofRanking.Properties.AccessibleDescription");
            this.spinEditNoofRanking.Properties.AccessibleName = resources.GetString("spinEditNoofRanking.Properties.AccessibleName");
            this.spinEditNoofRanking.Properties.AutoHeight = ((bool)(resources.GetObject("spinEditNoofRanking.Properties.AutoHeight")));
            this.spinEditNoofRanking.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditNoofRanking.Properties.IsFloatValue = false;
            this.spinEditNoofRanking.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spinEditNoofRanking.Properties.Mask.AutoComplete")));
            this.spinEditNoofRanking.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spinEditNoofRanking.Properties.Mask.BeepOnError")));
            this.spinEditNoofRanking.Properties.Mask.EditMask = resources.GetString("spinEditNoofRanking.Properties.Mask.EditMask");
            this.spinEditNoofRanking.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinEditNoofRanking.Properties.Mask.IgnoreMaskBlank")));
            this.spinEditNoofRanking.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEditNoofRanking.Properties.Mask.MaskType")));
            this.spinEditNoofRanking.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spinEditNoofRanking.Properties.Mask.PlaceHolder")));
            this.spinEditNoofRanking.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spinEditNoofRanking.Properties.Mask.SaveLiteral")));
            this.spinEditNoofRanking.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinEditNoofRanking.Properties.Mask.ShowPlaceHolders")));
            this.spinEditNoofRanking.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEditNoofRanking.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinEditNoofRanking.Properties.NullValuePrompt = resources.GetString("spinEditNoofRanking.Properties.NullValuePrompt");
            this.spinEditNoofRanking.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("spinEditNoofRanking.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // cbSequence
            // 
            resources.ApplyResources(this.cbSequence, "cbSequence");
            this.cbSequence.Name = "cbSequence";
            this.cbSequence.Properties.AccessibleDescription = resources.GetString("cbSequence.Properties.AccessibleDescription");
            this.cbSequence.Properties.AccessibleName = resources.GetString("cbSequence.Properties.AccessibleName");
            this.cbSequence.Properties.AutoHeight = ((bool)(resources.GetObject("cbSequence.Properties.AutoHeight")));
            this.cbSequence.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSequence.Properties.Buttons"))))});
            this.cbSequence.Properties.NullValuePrompt = resources.GetString("cbSequence.Properties.NullValuePrompt");
            this.cbSequence.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbSequence.Properties.NullValuePromptShowForEmptyValue")));
            this.cbSequence.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cbRankingType
            // 
            resources.ApplyResources(this.cbRankingType, "cbRankingType");
            this.cbRankingType.Name = "cbRankingType";
            this.cbRankingType.Properties.AccessibleDescription = resources.GetString("cbRankingType.Properties.AccessibleDescription");
            this.cbRankingType.Properties.AccessibleName = resources.GetString("cbRankingType.Properties.AccessibleName");
            this.cbRankingType.Properties.AutoHeight = ((bool)(resources.GetObject("cbRankingType.Properties.AutoHeight")));
            this.cbRankingType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbRankingType.Properties.Buttons"))))});
            this.cbRankingType.Properties.NullValuePrompt = resources.GetString("cbRankingType.Properties.NullValuePrompt");
            this.cbRankingType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbRankingType.Properties.NullValuePromptShowForEmptyValue")));
            this.cbRankingType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbRankingType.SelectedIndexChanged += new System.EventHandler(this.cbRankingType_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // dateEditTo
            // 
            resources.ApplyResources(this.dateEditTo, "dateEditTo");
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.AccessibleDescription = resources.GetString("dateEditTo.Properties.AccessibleDescription");
            this.dateEditTo.Properties.AccessibleName = resources.GetString("dateEditTo.Properties.AccessibleName");
            this.dateEditTo.Properties.AutoHeight = ((bool)(resources.GetObject("dateEditTo.Properties.AutoHeight")));
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEditTo.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEditTo.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditTo.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEditTo.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEditTo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditTo.Properties.Mask.AutoComplete")));
            this.dateEditTo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.BeepOnError")));
            this.dateEditTo.Properties.Mask.EditMask = resources.GetString("dateEditTo.Properties.Mask.EditMask");
            this.dateEditTo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.IgnoreMaskBlank")));
            this.dateEditTo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTo.Properties.Mask.MaskType")));
            this.dateEditTo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditTo.Properties.Mask.PlaceHolder")));
            this.dateEditTo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.SaveLiteral")));
            this.dateEditTo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.ShowPlaceHolders")));
            this.dateEditTo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditTo.Properties.NullValuePrompt = resources.GetString("dateEditTo.Properties.NullValuePrompt");
            this.dateEditTo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditTo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // dateEditFrom
            // 
            resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.AccessibleDescription = resources.GetString("dateEditFrom.Properties.AccessibleDescription");
            this.dateEditFrom.Properties.AccessibleName = resources.GetString("dateEditFrom.Properties.AccessibleName");
            this.dateEditFrom.Properties.AutoHeight = ((bool)(resources.GetObject("dateEditFrom.Properties.AutoHeight")));
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEditFrom.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEditFrom.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditFrom.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEditFrom.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEditFrom.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditFrom.Properties.Mask.AutoComplete")));
            this.dateEditFrom.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.BeepOnError")));
            this.dateEditFrom.Properties.Mask.EditMask = resources.GetString("dateEditFrom.Properties.Mask.EditMask");
            this.dateEditFrom.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.IgnoreMaskBlank")));
            this.dateEditFrom.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom.Properties.Mask.MaskType")));
            this.dateEditFrom.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditFrom.Properties.Mask.PlaceHolder")));
            this.dateEditFrom.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.SaveLiteral")));
            this.dateEditFrom.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.ShowPlaceHolders")));
            this.dateEditFrom.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditFrom.Properties.NullValuePrompt = resources.GetString("dateEditFrom.Properties.NullValuePrompt");
            this.dateEditFrom.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditFrom.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.printButton1);
            this.panelBottom.Controls.Add(this.previewButton1);
            this.panelBottom.Controls.Add(this.sbtnClose);
            this.panelBottom.Controls.Add(this.sbtnToggleOptions);
            this.panelBottom.Controls.Add(this.sbtnInquiry);
            this.panelBottom.Name = "panelBottom";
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
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
            // panelGrid
            // 
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.xtraTabControl1);
            this.panelGrid.Name = "panelGrid";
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
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Controls.Add(this.gctrReport);
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // xtraTabPage2
            // 
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            this.xtraTabPage2.Controls.Add(this.memoEdit_Criteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            // 
            // memoEdit_Criteria
            // 
            resources.ApplyResources(this.memoEdit_Criteria, "memoEdit_Criteria");
            this.memoEdit_Criteria.Name = "memoEdit_Criteria";
            this.memoEdit_Criteria.Properties.AccessibleDescription = resources.GetString("memoEdit_Criteria.Properties.AccessibleDescription");
            this.memoEdit_Criteria.Properties.AccessibleName = resources.GetString("memoEdit_Criteria.Properties.AccessibleName");
            this.memoEdit_Criteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.Font")));
            this.memoEdit_Criteria.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.GradientMode")));
            this.memoEdit_Criteria.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.Image")));
            this.memoEdit_Criteria.Properties.Appearance.Options.UseFont = true;
            this.memoEdit_Criteria.Properties.NullValuePrompt = resources.GetString("memoEdit_Criteria.Properties.NullValuePrompt");
            this.memoEdit_Criteria.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoEdit_Criteria.Properties.NullValuePromptShowForEmptyValue")));
            this.memoEdit_Criteria.Properties.ReadOnly = true;
            this.memoEdit_Criteria.UseOptimizedRendering = true;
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
            this.barManager1.MaxItemId = 3;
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
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReportOptions, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 1;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barDesignReport_ItemClick);
            // 
            // barReportOptions
            // 
            resources.ApplyResources(this.barReportOptions, "barReportOptions");
            this.barReportOptions.Id = 2;
            this.barReportOptions.Name = "barReportOptions";
            this.barReportOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barReportOptions_ItemClick);
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Top_Bottom_Sales_Ranking_Repor.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormTopBottomSalesRanking
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormTopBottomSalesRanking";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormTopBottomSalesRanking_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormTopBottomSalesRanking_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowDetail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludePOS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeDN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeCS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeCN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeIV.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditNoofRanking.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSequence.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRankingType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Constructors
        /// <summary>
        /// The order of steps matters. The combo items must exist before InitializeSettings selects
        /// them by index, the helper must exist before its Criteria is read, and the script hook
        /// runs last so it sees a fully built form.
        /// </summary>
        public FormTopBottomSalesRanking(DBSetting dbSetting) {
            InitializeComponent();
            this.AfterInitializeComponent();

            // Checked once per window; installing or enabling POS later does not show the checkbox
            // until the form is reopened.
            myIsPOSTableInstalled = POSHelper.IsPOSTableInstalledAndEnable(dbSetting);


            // Clears any designer items so each list holds exactly the localized enum names. The
            // list position must equal the enum's integer value, because InitializeSettings and
            // Inquiry cast between the two.
            cbSequence.Properties.Items.Clear();
            cbRankingType.Properties.Items.Clear();
            cbItem.Properties.Items.Clear();
            cbSequence.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSequenceOption)));
            cbRankingType.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(RankingTypeOption)));
            cbItem.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ItemOption)));
            
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            myFormHelper = TopBottomSalesRankingFormHelper.Create(myDBSetting);

            // Script object keyed by the name "TopBottomSalesRanking".
            myScriptObject = ScriptManager.CreateObject(dbSetting, "TopBottomSalesRanking");

            // Report type name, kept equal to the name passed to ReportTool in preview and print.
            this.previewButton1.ReportType = "Top Bottom Sales Ranking";
            this.previewButton1.SetDBSetting(this.myDBSetting);
            this.printButton1.ReportType = "Top Bottom Sales Ranking";
            this.printButton1.SetDBSetting(this.myDBSetting);

            //default filter date
            DateTime todayDate = DateTime.Today;
            // Default range runs from the first of the current month to today; opened on the 17th,
            // it covers days 1 to 17 of that month.
            DateTime firstDayOfTheMonth = new DateTime(todayDate.Year, todayDate.Month, 1);
                        
            // Set before InitializeSettings, which copies these editor dates into Criteria, so the
            // window always opens with this default range.
            dateEditFrom.DateTime = firstDayOfTheMonth;
            dateEditTo.DateTime = todayDate;
            // InitializeSettings sets the combo indexes, which can raise the SelectedIndexChanged
            // handlers. At this point they only rearrange columns and clear an empty data source.
            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();
            ShowGridColumn();

            // Stays disabled until the first successful Inquiry; whether the item is visible at
            // all is decided separately by RefreshDesignReport.
            barBtnDesignReport.Enabled = false;
            // Grid layout customization for both views, keyed by the form name.
            new CustomizeGridLayout(myDBSetting, base.Name, gvMaster);
            new CustomizeGridLayout(myDBSetting, base.Name, gvDetail);
            GridViewUtils.SetEvenOddRowAppearance(gvMaster);
            GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvDetail);
            // Applied now and registered as an access-right listener, so the design item is shown
            // or hidden again whenever the rights change.
            RefreshDesignReport();
            this.myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Top_Bottom_Sales_Ranking_Repor.htm");
            // Logs that the window was opened, with the login user ID placed into a localized
            // message.
            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString((TopBottomSalesRankingStringId.OpenedTopBottomSalesRankingWindow), myUserAuthentication.LoginUserID), "");
            this.FormInitialize();
        }
        #endregion

        #region Custom Methods
        #region For Script
        /// <summary>
        /// Calls the script method OnFormInitialize with the signature (object,
        /// FormInitializeEventArgs), passing this form and args that expose its panels.
        /// </summary>
        private void FormInitialize() {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, new Object[] { this, e });
        }
        #endregion

        /// <summary>
        /// Points the validation aliases at the actual date editors.
        /// </summary>
        private void InitializeUserControls() {
            myFromDateEdit = dateEditFrom;
            myToDateEdit = dateEditTo;
        }

        /// <summary>
        /// Loads the stored criteria into the controls, except the dates, which go the other way,
        /// from the editors into Criteria. IncludeOS drives the POS checkbox, and NoOfRanking is
        /// written as text into the spin editor.
        /// </summary>
        private void InitializeSettings() {
            myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
            this.chkedtIncludeIV.Checked = myFormHelper.Criteria.IncludeIV;
            this.chkedtIncludeCS.Checked = myFormHelper.Criteria.IncludeCS;
            this.chkedtIncludeCN.Checked = myFormHelper.Criteria.IncludeCN;
            this.chkedtIncludeDN.Checked = myFormHelper.Criteria.IncludeDN;
            this.chkedtIncludePOS.Checked = myFormHelper.Criteria.IncludeOS;
            this.chkedtShowCriteria.Checked = myFormHelper.Criteria.ShowCriteria;
            this.cbSequence.SelectedIndex = (int) myFormHelper.Criteria.Sequence;
            this.cbItem.SelectedIndex = (int)myFormHelper.Criteria.Item;
            this.cbRankingType.SelectedIndex = (int)myFormHelper.Criteria.RankingType;
            this.spinEditNoofRanking.Text = myFormHelper.Criteria.NoOfRanking.ToString();
            this.chkedtShowDetail.Checked = myFormHelper.Criteria.ShowDetail;
            this.chkedtShowCriteria.Checked = myFormHelper.Criteria.ShowCriteria;            
        }

        /// <summary>
        /// Applies the field formats (DocDate as Date, TotalSales as Currency, Qty as Quantity) to
        /// the form's controls, and hides the POS checkbox when POS is not installed and enabled.
        /// </summary>
        private void InitializeFormControl() {
            FormControlUtil controlUtil = new FormControlUtil(myDBSetting, false);
            controlUtil.AddField("DocDate", "Date");
            controlUtil.AddField("TotalSales", "Currency");
            controlUtil.AddField("Qty", "Quantity");
            controlUtil.InitControls(this);
            this.chkedtIncludePOS.Visible = myIsPOSTableInstalled;
        }

        
        /// <summary>
        /// The Boolean result of Inquiry is not used here.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e) {
            Inquiry();
        }

        /// <summary>
        /// Returns false after showing a message when validation fails. It returns true after
        /// running the query, binding the grid and enabling the output buttons. The finally block
        /// restores the cursor on every return and on any exception.
        /// </summary>
        private bool Inquiry() {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                #region Validation
                // A from-date earlier than the data start date is not accepted: the editor is
                // reset to that start date and focused, and the user must run the inquiry again.
                DateTime databaseStartDate = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
                if (myFromDateEdit.DateTime < databaseStartDate) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(TopBottomSalesRankingStringId.ErrorMessage_ValueDateRangeIncorrectly, databaseStartDate.ToLongDateString()));
                    myFromDateEdit.DateTime = databaseStartDate;
                    myFromDateEdit.Focus();
                    return false;
                }

                // A from-date later than the to-date stops the inquiry; equal dates are allowed.
                if (myFromDateEdit.DateTime > myToDateEdit.DateTime) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(TopBottomSalesRankingStringId.ErrorMessage_DateRangeIncorrectly));
                    myFromDateEdit.Focus();
                    return false;
                }    
                #endregion

                // The dates are written to Criteria before the checks below, so they are updated
                // even if those checks fail.
                this.myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
                this.myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
                // At least one document type must be ticked. Because && binds tighter than ||, the
                // inner test means "not (POS installed and POS ticked)". With the four boxes
                // cleared, a ticked POS box passes only when POS is installed; without POS, the
                // hidden box never counts.
                if (!chkedtIncludeIV.Checked && !chkedtIncludeCS.Checked && !chkedtIncludeCN.Checked && !chkedtIncludeDN.Checked) {
                    if (myIsPOSTableInstalled && !chkedtIncludePOS.Checked || !myIsPOSTableInstalled) {
                        AppMessage.ShowErrorMessage(Localizer.GetString(TopBottomSalesRankingStringId.ErrorMessage_Checked));                                                                       
                        return false;
                    }
                    
                }
                // The ranking count must be positive; zero or a negative spin value stops the
                // inquiry.
                if (CYDETOR.Data.Convert.ToInt32(spinEditNoofRanking.Text) <= 0) {
                    AppMessage.ShowErrorMessage(Localizer.GetString(TopBottomSalesRankingStringId.ErrorMessage_MoreThanZero));
                    return false;
                }
                // Rearranges the columns for the current ranking type before the new result is
                // bound.
                ShowGridColumn();
                this.myFormHelper.Criteria.IncludeIV = chkedtIncludeIV.Checked;
                this.myFormHelper.Criteria.IncludeCS = chkedtIncludeCS.Checked;
                this.myFormHelper.Criteria.IncludeCN = chkedtIncludeCN.Checked;
                this.myFormHelper.Criteria.IncludeDN = chkedtIncludeDN.Checked;
                this.myFormHelper.Criteria.IncludeOS = chkedtIncludePOS.Checked;
                this.myFormHelper.Criteria.Sequence = (ListingSequenceOption)cbSequence.SelectedIndex;
                this.myFormHelper.Criteria.Item = (ItemOption)cbItem.SelectedIndex;
                this.myFormHelper.Criteria.RankingType = (RankingTypeOption)cbRankingType.SelectedIndex;
                this.myFormHelper.Criteria.NoOfRanking = CYDETOR.Data.Convert.ToInt32(spinEditNoofRanking.Text);
                this.myFormHelper.Criteria.ShowDetail = chkedtShowDetail.Checked;
                this.myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
                // Called on the helper before Inquire; the control values above are already in
                // Criteria at this point.
                myFormHelper.ReportOptions();
                // Runs the query, with the date editors passed to the helper.
                this.myFormHelper.Inquire(dateEditFrom, dateEditTo);

                // The script sees the result DataSet after the query and before the grid is bound.
                FormInquiryEventArgs inquiryArgs = new FormInquiryEventArgs(this, this.myFormHelper.dsTopBottomSalesRanking);
                myScriptObject.RunMethod("OnFormInquiry", new Type[] { typeof(object), inquiryArgs.GetType() }, new Object[] { this, inquiryArgs });

                // ForceInitialize builds the views before the detail view is attached under the
                // relation name "MasterDetailRelation", which the bound table's detail relation
                // has to match.
                this.gctrReport.DataSource = this.myFormHelper.dtblTopBottomSalesRanking;
                this.gctrReport.ForceInitialize();
                this.gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvDetail);
                gvDetail.ViewCaption = Localizer.GetString(TopBottomSalesRankingStringId.Details);
                // Print, design, preview and option toggling are enabled only after a successful
                // inquiry.
                printButton1.Enabled = true;
                this.barBtnDesignReport.Enabled = true;
                this.previewButton1.Enabled = true;
                sbtnToggleOptions.Enabled = true;
                // The Criteria tab shows the readable form of the criteria just used, and the same
                // text goes into the activity log.
                this.memoEdit_Criteria.Lines = myFormHelper.Criteria.ReadableTextArray;
                ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString((TopBottomSalesRankingStringId.InquiredTopBottomSalesRanking), myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);
                return true;
            } finally {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Needs the right "TOOLS_RPT_SHOW"; without it the design item is hidden entirely, not
        /// just disabled.
        /// </summary>
        private void RefreshDesignReport() {
            bool show = this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignReport.Visibility = show ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Runs Inquiry first when the grid has no data source, either because no inquiry has run
        /// or because a combo change cleared it; a failed inquiry stops the preview.
        /// </summary>
        private void previewButton1_Preview(object sender, PrintEventArgs e) {

            if (this.gctrReport.DataSource == null)
                if (!this.Inquiry())
                    return;

            // Only these four criteria values are taken fresh from the controls here; changes to
            // other criteria since the last inquiry are not copied into Criteria until the next
            // Inquiry.
            this.myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            this.myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
            this.myFormHelper.Criteria.ShowCriteria = this.chkedtShowCriteria.Checked;
            this.myFormHelper.Criteria.ShowDetail = this.chkedtShowDetail.Checked;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            
            try {
                // The right check sits inside the try, so a denied preview still restores the
                // cursor.
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_RANKING_PREVIEW", this))
                    return;
                // The report info carries the print and export right codes, plus the readable
                // criteria text.
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(TopBottomSalesRankingStringId.TopBottomSalesRankingReport),
                                        "INV_SALES_RANKING_PRINT", "INV_SALES_RANKING_EXPORT", myFormHelper.Criteria.ReadableText);
                // Uses the same report name as the ReportType set in the constructor.
                ReportTool.PreviewReport("Top Bottom Sales Ranking", this.myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport,false, this.myFormHelper.ReportOption, reportInfo);
            } finally {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Same flow as preview, but it checks the print right and sends the report straight to
        /// print.
        /// </summary>
        private void printButton1_Print(object sender, PrintEventArgs e) {
            if (this.gctrReport.DataSource == null)
                if (!this.Inquiry())
                    return;

            this.myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            this.myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
            this.myFormHelper.Criteria.ShowCriteria = this.chkedtShowCriteria.Checked;
            this.myFormHelper.Criteria.ShowDetail = this.chkedtShowDetail.Checked;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            
            try {
                // Without INV_SALES_RANKING_PRINT the handler returns, and the finally block
                // restores the cursor.
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_RANKING_PRINT", this))
                    return;
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(TopBottomSalesRankingStringId.TopBottomSalesRankingReport),
                                        "INV_SALES_RANKING_PRINT", "INV_SALES_RANKING_EXPORT", myFormHelper.Criteria.ReadableText);                
                ReportTool.PrintReport("Top Bottom Sales Ranking", this.myFormHelper.GetReportDesignerDataSource(),
                                        myDBSetting, e.DefaultReport, this.myFormHelper.ReportOption, reportInfo);
            } finally {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Shows or hides the criteria panel and sets the button caption to the action the next
        /// click will perform.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e) {
            panelCriteria.Visible = !panelCriteria.Visible;
            if (panelCriteria.Visible) {
                sbtnToggleOptions.Text = Localizer.GetString(TopBottomSalesRankingStringId.Code_HideOptions);
            }
            else {
                sbtnToggleOptions.Text = Localizer.GetString(TopBottomSalesRankingStringId.Code_ShowOptions);
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// The ranking type changes which value columns apply, so the old result is unbound;
        /// preview or print will then run Inquiry again.
        /// </summary>
        private void cbRankingType_SelectedIndexChanged(object sender, EventArgs e) {
            ShowGridColumn();
            gctrReport.DataSource = null;
        }
        /// <summary>
        /// Same as for the ranking type, because the item choice switches between the sales and
        /// quantity columns.
        /// </summary>
        private void cbItem_SelectedIndexChanged(object sender, EventArgs e) {
            ShowGridColumn();
            gctrReport.DataSource = null;
        }

        /// <summary>
        /// Copies only the criteria text flag and the dates before opening the designer; reachable
        /// only after an inquiry has enabled the item.
        /// </summary>
        private void barDesignReport_ItemClick(object sender, ItemClickEventArgs e) {
            this.myFormHelper.Criteria.ShowCriteria = this.chkedtShowCriteria.Checked;
            this.myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            this.myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
            this.myFormHelper.DesignReport();
        }

        /// <summary>
        /// Saves the report options after the dialog closes, whatever the user chose in it.
        /// </summary>
        private void barReportOptions_ItemClick(object sender, ItemClickEventArgs e) {
            FormBasicReportOption.ShowReportOption(this.myFormHelper.ReportOption);
            this.myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// KeyPreview lets the form see these keys first: F9 runs the inquiry, F8 previews, F7
        /// prints and F6 toggles the options. Each key acts only while its button is enabled.
        /// </summary>
        private void FormTopBottomSalesRanking_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F9) {
                //--Inquiry------------------------------------------------------------------------------------
                if (sbtnInquiry.Enabled) {
                    sbtnInquiry.PerformClick();
                }
            } else if (e.KeyCode == Keys.F8) {
                //--Preview------------------------------------------------------------------------------------
                
                if (previewButton1.Enabled) {
                    previewButton1.PerformClick();
                }
            } else if (e.KeyCode == Keys.F7) {
                //--Print------------------------------------------------------------------------------------
                
                if (printButton1.Enabled) {
                    printButton1.PerformClick();
                }
            } else if (e.KeyCode == Keys.F6) {
                //--Toggle Options-------------------------------------------------------------------------

                if (sbtnToggleOptions.Enabled) {
                    sbtnToggleOptions.PerformClick();
                }
            }
        }

        /// <summary>
        /// Any error while saving settings is ignored so that closing always completes; nulling the
        /// helper makes a second call skip the save.
        /// </summary>
        private void FormTopBottomSalesRanking_FormClosed(object sender, FormClosedEventArgs e) {
            if (this.myFormHelper != null) {
                try {
                    this.myFormHelper.SaveSetting();
                } catch {
                    //Save Setting, no follow up. 
                }
                this.myFormHelper = null;
            }
        }

        /// <summary>
        /// Key order and identity columns are fixed first. Ranking type indexes 0 to 3 always show
        /// the sales columns and hide the item selector, while 4 to 6 show sales when cbItem is 0
        /// and quantity otherwise. Any other index, such as -1, leaves the value columns and the
        /// group size as they were.
        /// </summary>
        private void ShowGridColumn() {
            colName.VisibleIndex = 0;
            colDescription.VisibleIndex = 1;
            colDesc2.VisibleIndex = 2;

            colDocNo.VisibleIndex = 0;
            colDocDate.VisibleIndex = 1;

            colName.OptionsColumn.ShowInCustomizationForm = true;
            colDescription.OptionsColumn.ShowInCustomizationForm = true;
            colDesc2.OptionsColumn.ShowInCustomizationForm = true;

            colDocNo.OptionsColumn.ShowInCustomizationForm = true;
            colDocDate.OptionsColumn.ShowInCustomizationForm = true;
            
            // Stays zero unless a branch below resizes the filter group.
            int gbFilterWidth = 0;
            int gbFilterHeight = 0;

            if (cbRankingType.SelectedIndex == 0 || cbRankingType.SelectedIndex == 1 || cbRankingType.SelectedIndex == 2 || cbRankingType.SelectedIndex == 3) {
                colTotalSales.VisibleIndex = 3;
                colTotalSales1.VisibleIndex = 2;
                colQty.VisibleIndex = -1;
                colQty1.VisibleIndex = -1;

                colTotalSales.OptionsColumn.ShowInCustomizationForm = true;
                colTotalSales1.OptionsColumn.ShowInCustomizationForm = true;
                colQty.OptionsColumn.ShowInCustomizationForm = false;
                colQty1.OptionsColumn.ShowInCustomizationForm = false;

                lblItem.Visible = false;
                cbItem.Visible = false;

                // Scales the design sizes from 96 DPI. At 96 the group is 404 by 130; at 120, 1.25
                // times 404 gives 505, and 1.25 times 130 gives 162.5, which Math.Round turns into
                // 162 by rounding halves to even.
                gbFilterWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0f * 404.0f));
                gbFilterHeight = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0f * 130.0f));

                this.gbFilter.Size = new Size(gbFilterWidth, gbFilterHeight);
            }
            else if (cbRankingType.SelectedIndex == 4 || cbRankingType.SelectedIndex == 5 || cbRankingType.SelectedIndex == 6) {
                if (cbItem.SelectedIndex == 0) {
                    colTotalSales.VisibleIndex = 3;
                    colQty.VisibleIndex = -1;
                    colTotalSales1.VisibleIndex = 2;
                    colQty1.VisibleIndex = -1;

                    colTotalSales.OptionsColumn.ShowInCustomizationForm = true;
                    colQty.OptionsColumn.ShowInCustomizationForm = false;
                    colTotalSales1.OptionsColumn.ShowInCustomizationForm = true;
                    colQty1.OptionsColumn.ShowInCustomizationForm = false;
                }
                else {
                    colTotalSales.VisibleIndex = -1;
                    colQty.VisibleIndex = 3;
                    colTotalSales1.VisibleIndex = -1;
                    colQty1.VisibleIndex = 2;

                    colTotalSales.OptionsColumn.ShowInCustomizationForm = false;
                    colQty.OptionsColumn.ShowInCustomizationForm = true;
                    colTotalSales1.OptionsColumn.ShowInCustomizationForm = true;
                    colQty1.OptionsColumn.ShowInCustomizationForm = false;
                }

                // The item selector is shown only for these ranking types, so the group grows to
                // 152 design pixels to fit its row.
                lblItem.Visible = true;
                cbItem.Visible = true;

                gbFilterWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96.0f * 404.0f));
                gbFilterHeight = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96.0f * 152.0f));

                this.gbFilter.Size = new Size(gbFilterWidth, gbFilterHeight);
            }
            
        }
        #endregion

        #region Event Argument Classes
        /// <summary>
        /// Base of the script argument objects, giving scripts access to the form's panels, tab
        /// control and database setting.
        /// </summary>
        public class FormEventArgs {
            FormTopBottomSalesRanking myForm;

            public FormEventArgs(FormTopBottomSalesRanking form) {
                this.myForm = form;
            }

            public PanelControl PanelCriteriaBasic {
                get { return this.myForm.panelCriteria; }
            }

            public PanelControl PanelGrid {
                get { return this.myForm.panelGrid; }
            }

            public PanelControl PanelButtons {
                get { return this.myForm.panelBottom; }
            }

            public XtraTabControl TabControl {
                get { return this.myForm.xtraTabControl1; }
            }

            public DBSetting DBSetting {
                get { return this.myForm.myDBSetting; }
            }
        }

        /// <summary>
        /// Argument object for OnFormInitialize, with nothing beyond the base members.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(FormTopBottomSalesRanking form) : base(form) {}
        }
        /// <summary>
        /// Argument object for OnFormInquiry, which also carries the result DataSet from the
        /// helper.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs {
            System.Data.DataSet myResultDataSet;

            public FormInquiryEventArgs(FormTopBottomSalesRanking form, System.Data.DataSet resultDataSet) : base(form) {myResultDataSet = resultDataSet; }

            public System.Data.DataSet ResultDataSet {
                get { return myResultDataSet; }
            }

            /// <summary>
            /// Looks the table up by name; the DataSet indexer returns null when no table has that
            /// name.
            /// </summary>
            public System.Data.DataTable ResultTable {
                get { return myResultDataSet.Tables["TopBottomSalesRankingMaster"]; }
            }

            /// <summary>
            /// Detail rows of the result, found by table name in the same way as the master table.
            /// </summary>
            public System.Data.DataTable ResultDetailTable {
                get { return myResultDataSet.Tables["TopBottomSalesRankingDetail"]; }
            }
        }
        #endregion
    }
}
