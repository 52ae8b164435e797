/*
 * A Windows form that searches quotations into a tickable grid, then previews or prints the ticked
 * ones either as batch quotation documents or as a quotation listing report. The constructor
 * builds the result table and restores the saved QuotationReportingCriteria into the combos and
 * filter selectors. The Load handler lays out the criteria panel for the enabled modules and runs
 * the OnFormInitialize script hook. A basic or advanced search refills myDataTable through
 * QuotationListingReport, adds the ToBeUpdate tick column when it is missing, and runs the
 * OnFormInquiry hook. Preview and print read the ticked DocKeys, check access rights, and reuse
 * the last built report data source while the ticked keys, the report type and the listing options
 * stay unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.SearchFilter;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;

using CYDETOR.Misc;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    [SingleInstanceThreadForm]
    public class FormQuotationPrintListing : XtraForm
    {
        #region Declaration

        /// <summary>
        /// Result table shared by the grid, the search commands, the tick-based selection helpers
        /// and the script hooks. It is created once in the constructor and never reassigned; every
        /// search refills this same instance, so references handed out through MasterDataTable and
        /// FormInquiryEventArgs keep pointing at the current rows.
        /// </summary>
        private DataTable myDataTable;
        /// <summary>
        /// Command object that runs the basic and advanced searches and builds both report data
        /// sources. Scripts can also reach it through FormEventArgs.Command.
        /// </summary>
        private QuotationListingReport myCommand;
        /// <summary>
        /// Advanced-search criteria, created on first use and then kept, so each later advanced
        /// search dialog is given the same object again.
        /// </summary>
        private QuotationAdvanceCriteria myCriteria;
        /// <summary>
        /// Re-entrancy flag. BasicSearch returns at once while it is set, and both search paths
        /// clear it in a finally block.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Criteria for this listing. It is loaded in the constructor, updated by the combo and
        /// checkbox handlers, and saved on closing and in Dispose. It is never null once
        /// LoadCriteria has run.
        /// </summary>
        private QuotationReportingCriteria myReportingCriteria;
        /// <summary>
        /// Latched to true the first time the grid raises ReloadAllColumnsEvent. From then on every
        /// inquiry passes true to BuildSQLColumnList.
        /// </summary>
        private bool myLoadAllColumns;
        /// <summary>
        /// oldGroupBy, oldSortBy, oldShowCriteria and oldReportType record the options the cached
        /// oldDataSource was built with. Preview and print compare them to decide whether the
        /// listing data must be rebuilt.
        /// </summary>
        private ListingGroupByOption oldGroupBy;
        private ListingSortByOption oldSortBy;

        /// <summary>
        /// Set to 0 after a batch-document data source is built and to 1 after a listing one. It
        /// starts at 0, but the first build still happens because the empty oldDocKeyList never
        /// matches a non-empty selection.
        /// </summary>
        private int oldReportType;
        private bool oldShowCriteria;

        /// <summary>
        /// Copy of the system option that pins the location selector to the user's main location;
        /// RefreshDesignReport refreshes it.
        /// </summary>
        private bool myFilterByLocation;
        /// <summary>
        /// Script object for QuotationListing. The form calls its OnFormInitialize and
        /// OnFormInquiry methods, each with one FormEventArgs subclass argument.
        /// </summary>
        private ScriptObject myScriptObject;
        /// <summary>
        /// Tracks the mouse button state on the grid view, so GridView_DoubleClick can ignore
        /// double-clicks that were not made with the left button.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Set to myCriteria after an accepted advanced search and set back to null by BasicSearch.
        /// It is passed to GetDocumentListingReportDataSource when the listing report data is
        /// built.
        /// </summary>
        private QuotationAdvanceCriteria myAdvancedCriteria;

        #endregion

        /// <summary>
        /// Saves the criteria before disposing. Together with FormQTList_Closing, this writes the
        /// settings file on close and again on dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SaveCriteria();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private PreviewButton previewButton1;
        private PrintButton printButton1;

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCDateSelector ucDateSelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
        private CYDETOR.TelroNex.FilterUI.UCQuotationSelector ucQuotationSelector1;
        private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private QuotationGrid quotationGrid1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignDocumentStyleReport;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraEditors.CheckEdit chkEditShowCriteria;
        private DevExpress.XtraEditors.ComboBoxEdit cbCancelledStatus;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditGroupBy;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditReportType;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditSortBy;
        private DevExpress.XtraEditors.GroupControl gbReportOption;
        private DevExpress.XtraEditors.GroupControl groupBox_SearchCriteria;
        private DevExpress.XtraEditors.MemoEdit memoEdit_Criteria;
        private DevExpress.XtraEditors.PanelControl panel_Center;
        private DevExpress.XtraEditors.PanelControl panelCenter;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPage1;
        private DevExpress.XtraTab.XtraTabPage tabPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblArea;
        private System.Windows.Forms.Label lblCancelled;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblSalesLocation;
        /// <summary>
        /// Database setting handed to the constructor. The lookups, selectors, report calls, script
        /// creation and activity log entries in this form all use it.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Authentication object for the database. It supplies the access right checks, the login
        /// user ID for the activity logs and the main location used by the location filter.
        /// </summary>
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;



        /// <summary>
        /// Designer-generated layout and event wiring. The combo items are cleared and refilled in
        /// the constructor after this runs, so the combos' SelectedIndexChanged handlers first fire
        /// from LoadCriteria.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormQuotationPrintListing));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbReportOption = new DevExpress.XtraEditors.GroupControl();
            this.cbEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.chkEditShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.cbEditReportType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox_SearchCriteria = new DevExpress.XtraEditors.GroupControl();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.lblSalesLocation = new System.Windows.Forms.Label();
            this.ucQuotationSelector1 = new CYDETOR.TelroNex.FilterUI.UCQuotationSelector();
            this.lblArea = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.label6 = new System.Windows.Forms.Label();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.ucDebtorSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
            this.label11 = new System.Windows.Forms.Label();
            this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.ucDateSelector1 = new CYDETOR.TelroNex.FilterUI.UCDateSelector();
            this.cbCancelledStatus = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.quotationGrid1 = new QuotationGrid();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.tabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit_Criteria = new DevExpress.XtraEditors.MemoEdit();
            this.panel_Center = new DevExpress.XtraEditors.PanelControl();
            this.panelCenter = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new PrintButton();
            this.previewButton1 = new PreviewButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignDocumentStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).BeginInit();
            this.gbReportOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditReportType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox_SearchCriteria)).BeginInit();
            this.groupBox_SearchCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel_Center)).BeginInit();
            this.panel_Center.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelCenter)).BeginInit();
            this.panelCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.gbReportOption);
            this.panelCriteria.Controls.Add(this.cbEditReportType);
            this.panelCriteria.Controls.Add(this.label9);
            this.panelCriteria.Controls.Add(this.groupBox_SearchCriteria);
            this.panelCriteria.Name = "panelCriteria";
            // 
            // gbReportOption
            // 
            resources.ApplyResources(this.gbReportOption, "gbReportOption");
            this.gbReportOption.Controls.Add(this.cbEditSortBy);
            this.gbReportOption.Controls.Add(this.cbEditGroupBy);
            this.gbReportOption.Controls.Add(this.label8);
            this.gbReportOption.Controls.Add(this.label7);
            this.gbReportOption.Controls.Add(this.chkEditShowCriteria);
            this.gbReportOption.Name = "gbReportOption";
            // 
            // cbEditSortBy
            // 
            resources.ApplyResources(this.cbEditSortBy, "cbEditSortBy");
            this.cbEditSortBy.Name = "cbEditSortBy";
            this.cbEditSortBy.Properties.AccessibleDescription = resources.GetString("cbEditSortBy.Properties.AccessibleDescription");
            this.cbEditSortBy.Properties.AccessibleName = resources.GetString("cbEditSortBy.Properties.AccessibleName");
            this.cbEditSortBy.Properties.AutoHeight = ((bool)(resources.GetObject("cbEditSortBy.Properties.AutoHeight")));
            this.cbEditSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditSortBy.Properties.Buttons"))))});
            this.cbEditSortBy.Properties.NullValuePrompt = resources.GetString("cbEditSortBy.Properties.NullValuePrompt");
            this.cbEditSortBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbEditSortBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cbEditSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbEditSortBy.SelectedIndexChanged += new System.EventHandler(this.cbEditSortBy_SelectedIndexChanged);
            // 
            // cbEditGroupBy
            // 
            resources.ApplyResources(this.cbEditGroupBy, "cbEditGroupBy");
            this.cbEditGroupBy.Name = "cbEditGroupBy";
            this.cbEditGroupBy.Properties.AccessibleDescription = resources.GetString("cbEditGroupBy.Properties.AccessibleDescription");
            this.cbEditGroupBy.Properties.AccessibleName = resources.GetString("cbEditGroupBy.Properties.AccessibleName");
            this.cbEditGroupBy.Properties.AutoHeight = ((bool)(resources.GetObject("cbEditGroupBy.Properties.AutoHeight")));
            this.cbEditGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditGroupBy.Properties.Buttons"))))});
            this.cbEditGroupBy.Properties.DropDownRows = 10;
            this.cbEditGroupBy.Properties.NullValuePrompt = resources.GetString("cbEditGroupBy.Properties.NullValuePrompt");
            this.cbEditGroupBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbEditGroupBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cbEditGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbEditGroupBy.SelectedIndexChanged += new System.EventHandler(this.cbEditGroupBy_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Name = "label7";
            // 
            // chkEditShowCriteria
            // 
            resources.ApplyResources(this.chkEditShowCriteria, "chkEditShowCriteria");
            this.chkEditShowCriteria.Name = "chkEditShowCriteria";
            this.chkEditShowCriteria.Properties.AccessibleDescription = resources.GetString("chkEditShowCriteria.Properties.AccessibleDescription");
            this.chkEditShowCriteria.Properties.AccessibleName = resources.GetString("chkEditShowCriteria.Properties.AccessibleName");
            this.chkEditShowCriteria.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEditShowCriteria.Properties.Appearance.BackColor")));
            this.chkEditShowCriteria.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEditShowCriteria.Properties.Appearance.GradientMode")));
            this.chkEditShowCriteria.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEditShowCriteria.Properties.Appearance.Image")));
            this.chkEditShowCriteria.Properties.Appearance.Options.UseBackColor = true;
            this.chkEditShowCriteria.Properties.AutoHeight = ((bool)(resources.GetObject("chkEditShowCriteria.Properties.AutoHeight")));
            this.chkEditShowCriteria.Properties.Caption = resources.GetString("chkEditShowCriteria.Properties.Caption");
            this.chkEditShowCriteria.Properties.DisplayValueChecked = resources.GetString("chkEditShowCriteria.Properties.DisplayValueChecked");
            this.chkEditShowCriteria.Properties.DisplayValueGrayed = resources.GetString("chkEditShowCriteria.Properties.DisplayValueGrayed");
            this.chkEditShowCriteria.Properties.DisplayValueUnchecked = resources.GetString("chkEditShowCriteria.Properties.DisplayValueUnchecked");
            this.chkEditShowCriteria.CheckedChanged += new System.EventHandler(this.chkEditShowCriteria_CheckedChanged);
            // 
            // cbEditReportType
            // 
            resources.ApplyResources(this.cbEditReportType, "cbEditReportType");
            this.cbEditReportType.Name = "cbEditReportType";
            this.cbEditReportType.Properties.AccessibleDescription = resources.GetString("cbEditReportType.Properties.AccessibleDescription");
            this.cbEditReportType.Properties.AccessibleName = resources.GetString("cbEditReportType.Properties.AccessibleName");
            this.cbEditReportType.Properties.AutoHeight = ((bool)(resources.GetObject("cbEditReportType.Properties.AutoHeight")));
            this.cbEditReportType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditReportType.Properties.Buttons"))))});
            this.cbEditReportType.Properties.NullValuePrompt = resources.GetString("cbEditReportType.Properties.NullValuePrompt");
            this.cbEditReportType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbEditReportType.Properties.NullValuePromptShowForEmptyValue")));
            this.cbEditReportType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbEditReportType.SelectedIndexChanged += new System.EventHandler(this.cbEditReportType_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // groupBox_SearchCriteria
            // 
            resources.ApplyResources(this.groupBox_SearchCriteria, "groupBox_SearchCriteria");
            this.groupBox_SearchCriteria.Controls.Add(this.ucLocationSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.lblSalesLocation);
            this.groupBox_SearchCriteria.Controls.Add(this.ucQuotationSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.lblArea);
            this.groupBox_SearchCriteria.Controls.Add(this.ucAreaSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.lblCancelled);
            this.groupBox_SearchCriteria.Controls.Add(this.ucCurrencySelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.label6);
            this.groupBox_SearchCriteria.Controls.Add(this.lblCurrency);
            this.groupBox_SearchCriteria.Controls.Add(this.label5);
            this.groupBox_SearchCriteria.Controls.Add(this.ucSalesAgentSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.label1);
            this.groupBox_SearchCriteria.Controls.Add(this.ucDebtorSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.simpleButtonAdvanceSearch);
            this.groupBox_SearchCriteria.Controls.Add(this.label11);
            this.groupBox_SearchCriteria.Controls.Add(this.ucDebtorTypeSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.label3);
            this.groupBox_SearchCriteria.Controls.Add(this.ucDateSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.cbCancelledStatus);
            this.groupBox_SearchCriteria.Name = "groupBox_SearchCriteria";
            // 
            // ucLocationSelector1
            // 
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.All;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // lblSalesLocation
            // 
            resources.ApplyResources(this.lblSalesLocation, "lblSalesLocation");
            this.lblSalesLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblSalesLocation.Name = "lblSalesLocation";
            // 
            // ucQuotationSelector1
            // 
            resources.ApplyResources(this.ucQuotationSelector1, "ucQuotationSelector1");
            this.ucQuotationSelector1.Name = "ucQuotationSelector1";
            // 
            // lblArea
            // 
            resources.ApplyResources(this.lblArea, "lblArea");
            this.lblArea.BackColor = System.Drawing.Color.Transparent;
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
            this.lblCancelled.BackColor = System.Drawing.Color.Transparent;
            this.lblCancelled.Name = "lblCancelled";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Name = "label6";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrency.Name = "lblCurrency";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // ucSalesAgentSelector1
            // 
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // ucDebtorSelector1
            // 
            resources.ApplyResources(this.ucDebtorSelector1, "ucDebtorSelector1");
            this.ucDebtorSelector1.Name = "ucDebtorSelector1";
            // 
            // simpleButtonAdvanceSearch
            // 
            resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
            this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
            this.simpleButtonAdvanceSearch.Click += new System.EventHandler(this.simpleButtonAdvanceSearch_Click);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Name = "label11";
            // 
            // ucDebtorTypeSelector1
            // 
            resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // ucDateSelector1
            // 
            resources.ApplyResources(this.ucDateSelector1, "ucDateSelector1");
            this.ucDateSelector1.Name = "ucDateSelector1";
            // 
            // cbCancelledStatus
            // 
            resources.ApplyResources(this.cbCancelledStatus, "cbCancelledStatus");
            this.cbCancelledStatus.Name = "cbCancelledStatus";
            this.cbCancelledStatus.Properties.AccessibleDescription = resources.GetString("cbCancelledStatus.Properties.AccessibleDescription");
            this.cbCancelledStatus.Properties.AccessibleName = resources.GetString("cbCancelledStatus.Properties.AccessibleName");
            this.cbCancelledStatus.Properties.AutoHeight = ((bool)(resources.GetObject("cbCancelledStatus.Properties.AutoHeight")));
            this.cbCancelledStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledStatus.Properties.Buttons"))))});
            this.cbCancelledStatus.Properties.NullValuePrompt = resources.GetString("cbCancelledStatus.Properties.NullValuePrompt");
            this.cbCancelledStatus.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbCancelledStatus.Properties.NullValuePromptShowForEmptyValue")));
            this.cbCancelledStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbCancelledStatus.SelectedIndexChanged += new System.EventHandler(this.cbCancelledStatus_SelectedIndexChanged);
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
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.quotationGrid1);
            this.tabPage1.Controls.Add(this.ucSearchResult1);
            this.tabPage1.Name = "tabPage1";
            // 
            // quotationGrid1
            // 
            resources.ApplyResources(this.quotationGrid1, "quotationGrid1");
            this.quotationGrid1.Name = "quotationGrid1";
            this.quotationGrid1.ShowTickColumn = true;
            this.quotationGrid1.ShowTransferColumnsInCustomizationForm = false;
            this.quotationGrid1.TickColumnFieldName = "ToBeUpdate";
            this.quotationGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.quotationGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.quotationGrid1_DrawGroupPanelEvent);
            // 
            // ucSearchResult1
            // 
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucSearchResult1.Appearance.Image")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.memoEdit_Criteria);
            this.tabPage2.Name = "tabPage2";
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
            // panel_Center
            // 
            resources.ApplyResources(this.panel_Center, "panel_Center");
            this.panel_Center.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel_Center.Controls.Add(this.tabControl1);
            this.panel_Center.Name = "panel_Center";
            // 
            // panelCenter
            // 
            resources.ApplyResources(this.panelCenter, "panelCenter");
            this.panelCenter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCenter.Controls.Add(this.printButton1);
            this.panelCenter.Controls.Add(this.previewButton1);
            this.panelCenter.Controls.Add(this.sbtnToggleOptions);
            this.panelCenter.Controls.Add(this.sbtnClose);
            this.panelCenter.Controls.Add(this.sbtnInquiry);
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
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignDocumentStyleReport,
            this.barBtnDesignListingStyleReport});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignDocumentStyleReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignDocumentStyleReport
            // 
            resources.ApplyResources(this.barBtnDesignDocumentStyleReport, "barBtnDesignDocumentStyleReport");
            this.barBtnDesignDocumentStyleReport.Id = 1;
            this.barBtnDesignDocumentStyleReport.Name = "barBtnDesignDocumentStyleReport";
            this.barBtnDesignDocumentStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignDocumentStyleReport_ItemClick);
            // 
            // barBtnDesignListingStyleReport
            // 
            resources.ApplyResources(this.barBtnDesignListingStyleReport, "barBtnDesignListingStyleReport");
            this.barBtnDesignListingStyleReport.Id = 2;
            this.barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
            this.barBtnDesignListingStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignListingStyleReport_ItemClick);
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
            // panelHeader1
            // 
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "Quotation.htm#sal003";
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormQuotationPrintListing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panel_Center);
            this.Controls.Add(this.panelCenter);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormQuotationPrintListing";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormQTList_Closing);
            this.Load += new System.EventHandler(this.FormQTPrintSearch_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormQTPrintSearch_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            this.panelCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).EndInit();
            this.gbReportOption.ResumeLayout(false);
            this.gbReportOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditReportType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox_SearchCriteria)).EndInit();
            this.groupBox_SearchCriteria.ResumeLayout(false);
            this.groupBox_SearchCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel_Center)).EndInit();
            this.panel_Center.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelCenter)).EndInit();
            this.panelCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            
        }
        /// <summary>
        /// The same table the grid is bound to, including the ToBeUpdate tick column once a search
        /// has added it.
        /// </summary>
        public DataTable MasterDataTable
        {
            get { return myDataTable; }
        }
        /// <summary>
        /// Returns the live criteria object, so callers see later edits made through the combos and
        /// the checkbox.
        /// </summary>
        public QuotationReportingCriteria QuotationReportingCriteria
        {
            get
            {
                return myReportingCriteria;
            }
        }

        ///<summary>
        /// Event arguments for the quotation print listing form
        /// </summary>

        public class FormEventArgs
        {
            /// <summary>
            /// The form whose private members the properties below expose to the script hooks.
            /// </summary>
            private FormQuotationPrintListing myForm;

            public FormEventArgs(FormQuotationPrintListing form)
            {
                myForm = form;
            }

            public FormQuotationPrintListing Form
            {
                get
                {
                    return myForm;
                }
            }

            public DBSetting DBSetting
            {
                get
                {
                    return myForm.myDBSetting;
                }
            }

            public QuotationListingReport Command
            {
                get
                {
                    return myForm.myCommand;
                }
            }

            /// <summary>
            /// PanelCriteria is the panel holding the report options and the search criteria.
            /// PanelButtons is panelCenter, which holds the inquiry, preview, print, options toggle
            /// and close buttons.
            /// </summary>
            public PanelControl PanelCriteria
            {
                get
                {
                    return myForm.panelCriteria;
                }
            }

            public PanelControl PanelButtons
            {
                get
                {
                    return myForm.panelCenter;
                }
            }

            public XtraTabControl TabControl
            {
                get
                {
                    return myForm.tabControl1;
                }
            }

            /// <summary>
            /// Returns the inner GridControl of quotationGrid1, not the QuotationGrid wrapper
            /// itself.
            /// </summary>
            public GridControl GridControl
            {
                get
                {
                    return myForm.quotationGrid1.GridControl;
                }
            }
        }

        /// <summary>
        /// Event arguments for the form initialization
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormQuotationPrintListing form)
                : base(form)
            {
            }
        }
        /// <summary>
        /// Event arguments for the inquiry function
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            /// <summary>
            /// The form's myDataTable as it stands after the search; BasicSearch and AdvancedSearch
            /// pass it in.
            /// </summary>
            private DataTable myResultTable;

            public FormInquiryEventArgs(FormQuotationPrintListing form, DataTable resultTable)
                : base(form)
            {
                myResultTable = resultTable;
            }

            public DataTable ResultTable
            {
                get
                {
                    return myResultTable;
                }
            }
        }
        #region Constructor
        /// <summary>
        /// Report data source from the last preview or print build. It starts as a bare object, is
        /// replaced at the first build, and is reused while the cache keys still match.
        /// </summary>
        private object oldDataSource = new System.Object();
        /// <summary>
        /// DocKeys, stored as strings, of the rows that were ticked when oldDataSource was built.
        /// Each search replaces it with an empty list, which forces the next preview or print to
        /// rebuild.
        /// </summary>
        private System.Collections.ArrayList oldDocKeyList = new System.Collections.ArrayList();
        /// <summary>
        /// Order matters here. The grid is initialized and bound before LoadCriteria, because the
        /// sort-by handler that LoadCriteria fires reads the grid's DocDate and DocNo columns.
        /// LoadCriteria must also come before InitUserControls, which hands the loaded criteria's
        /// filter objects to the selectors.
        /// </summary>
        public FormQuotationPrintListing(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "QuotationListing");
            quotationGrid1.Initialize(dbSetting);
            // The items are cleared and refilled from the enums. Each handler later casts
            // SelectedIndex straight to its enum, so the items must stay in the order
            // GetEnumStrings returns them.
            cbEditGroupBy.Properties.Items.Clear();
            cbEditSortBy.Properties.Items.Clear();
            cbEditReportType.Properties.Items.Clear();

            cbCancelledStatus.Properties.Items.Clear();

            cbEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingGroupByOption)));
            cbEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            cbEditReportType.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(QuotationListingReportTypeOption)));
            cbCancelledStatus.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myCommand = QuotationListingReport.Create(dbSetting);
            myDataTable = new DataTable();

            DataColumn col3;
            col3 = new DataColumn("ToDocType", typeof(string));
            myDataTable.Columns.Add(col3);

            DataColumn col4;
            col4 = new DataColumn("ToDocNo", typeof(string));
            myDataTable.Columns.Add(col4);

            DataColumn col5;
            col5 = new DataColumn("ToDocDate", typeof(string));
            myDataTable.Columns.Add(col5);

            // Initialize the grid table here
            quotationGrid1.DataSource = myDataTable;
            LoadCriteria();
            // Binds the search-result control to the grid view and to the ToBeUpdate column, the
            // same tick column that the selection helpers and the report checks read.
            ucSearchResult1.Initialize(quotationGrid1.GridView, "ToBeUpdate");
            Tag = (EnterKeyMessageFilter.NoFilter);

            // InitUserControls runs first and gives the location selector its filter and the
            // SalesLocation type. RefreshDesignReport then may override that filter with the
            // user's main location.
            InitUserControls();
            RefreshDesignReport();

            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(quotationGrid1.GridView);
            quotationGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);
            // Re-runs RefreshDesignReport whenever access rights change, so the design menu items
            // and the location lock follow the current rights while the form is open.
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Quotation.htm#sal003");
            CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(QuotationString.OpenedPrintQuotationListingWindow, myUserAuthentication.LoginUserID), "");
        }
        #endregion
        #region "Private Functions"
        /// <summary>
        /// Saves user search criteria
        /// </summary>
        private void SaveCriteria()
        {
            // Writes the whole criteria object, including its filters and report options, under
            // the name QuotationDocumentListingReport.setting for this database setting.
            // LoadCriteria reads back the same name.
            CYDETOR.TelroNex.PersistenceUtil.SaveCriteriaData(myDBSetting, myReportingCriteria, "QuotationDocumentListingReport.setting");
        }
        private void LoadCriteria()
        {
            // Falls back to new default criteria when nothing is stored, that is, when the load
            // returns null.
            myReportingCriteria = (QuotationReportingCriteria)CYDETOR.TelroNex.PersistenceUtil.LoadCriteriaData(myDBSetting, "QuotationDocumentListingReport.setting");
            if (myReportingCriteria == null)
                myReportingCriteria = new QuotationReportingCriteria();
            // Each assignment fires the matching SelectedIndexChanged or CheckedChanged handler,
            // which writes the same value back into myReportingCriteria. The report type is set
            // last, and its handler configures the print and preview buttons.
            cbEditGroupBy.SelectedIndex = (int)myReportingCriteria.GroupBy;
            cbEditSortBy.SelectedIndex = (int)myReportingCriteria.SortBy;
            ucSearchResult1.KeepSearchResult = myReportingCriteria.KeepSearchResult;
            chkEditShowCriteria.Checked = myReportingCriteria.IsShowCriteria;
            cbCancelledStatus.SelectedIndex = (int)myReportingCriteria.IsPrintCancelled;
            cbEditReportType.SelectedIndex = (int)myReportingCriteria.ReportTypeOption;
        }

        private void InitUserControls()
        {
            // Each selector is given the criteria's own filter object, so the selectors start from
            // the saved filters, and SaveCriteria later stores those same objects.
            ucCurrencySelector1.Initialize(myDBSetting, myReportingCriteria.CurrencyFilter);
            ucDateSelector1.Initialize(myDBSetting, myReportingCriteria.DateFilter);
            ucDebtorSelector1.Initialize(myDBSetting, myReportingCriteria.DebtorFilter);
            ucSalesAgentSelector1.Initialize(myDBSetting, myReportingCriteria.AgentFilter);

            ucQuotationSelector1.Initialize(myDBSetting, myReportingCriteria.DocumentFilter);

            ucAreaSelector1.Initialize(myDBSetting, myReportingCriteria.AreaFilter);

            ucDebtorTypeSelector1.Initialize(myDBSetting, myReportingCriteria.DebtorTypeFilter);

            ucLocationSelector1.Initialize(myDBSetting, myReportingCriteria.SalesLocationFilter);
            // Switches LocationType from the designer's All to SalesLocation after the selector
            // has been initialized.
            ucLocationSelector1.LocationType = UCLocationType.SalesLocation;

        }

        /// <summary>
        /// Refills myDataTable from myReportingCriteria using the column list built by the grid,
        /// restores the tick column, rebinds the grid and runs the OnFormInquiry hook. The inquiry
        /// button calls it with myLoadAllColumns, and ReloadAllColumns calls it with true.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            // Clearing the cached key list makes the next preview or print rebuild its data
            // source. This happens even when the call then returns early because a search is
            // already running.
            oldDocKeyList = new System.Collections.ArrayList();
            if (myInSearch)
                return;
            myInSearch = true;            

            // Commits pending grid edits, then unbinds the grid while the table is refilled. If
            // the search throws, the grid stays unbound, and the exception reaches the caller
            // after myInSearch has been cleared.
            GridViewUtils.UpdateData(quotationGrid1.GridView);
            quotationGrid1.DataSource = null;      

            try
            {
                quotationGrid1.GridControl.MainView.UpdateCurrentRow();

                // Set report criteria
                myReportingCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

                string columnList = quotationGrid1.BuildSQLColumnList(isSearchAll);

                // The command fills myDataTable in place, using the columns in columnList and
                // naming ToBeUpdate as the tick column.
                myCommand.DocumentListingBasicSearch(myReportingCriteria, columnList, myDataTable, "ToBeUpdate");

                // The tick column must exist before the grid, GetSelectedDocKeys and the
                // Select("ToBeUpdate = True") filters use it, so it is added whenever the table
                // lacks it.
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    AddNewColumn();            
                
                CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                quotationGrid1.DataSource = myDataTable;
                // A basic search replaces any advanced result, so from now on the listing report
                // receives null instead of the advanced criteria.
                myAdvancedCriteria = null;
            }
            finally
            {
                myInSearch = false;
            }

            // Reached only when the search finished without throwing; the script receives the
            // refilled table.
            FormInquiryEventArgs params2 = new FormInquiryEventArgs(this, myDataTable);

            myScriptObject.RunMethod("OnFormInquiry", new Type[] { params2.GetType() }, new object[] { params2 });
        }

        /// <summary>
        /// Advanced search function.
        /// </summary>
        private void AdvancedSearch()
        {
            // Create Criteria
            if (myCriteria == null)
                myCriteria = new QuotationAdvanceCriteria(myDBSetting);
            // The dialog starts from the result control's keep flag, and its own choice is copied
            // back to that control only after OK.
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            using (FormAdvancedSearch formSearch = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                // Start Search
                if (formSearch.ShowDialog(this) == DialogResult.OK)
                {
                    // Recorded before the search runs, so the listing report uses these criteria
                    // even if the search then throws an AppException.
                    myAdvancedCriteria = myCriteria;
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                        AddNewColumn();
                    // The criteria tab now shows the advanced criteria text in place of the basic
                    // criteria text.
                    memoEdit_Criteria.Lines = myCriteria.BuildReadableTextArray();
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    Cursor oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    oldDocKeyList = new System.Collections.ArrayList();
                    // On this path the grid stays bound while the command refills the table, and
                    // myInSearch is set for the duration of the search.
                    myInSearch = true;
                    try
                    {
                        string columnList = quotationGrid1.BuildSQLColumnList(false);
                        
                        myCommand.AdvanceSearch(myCriteria, columnList, myDataTable, "ToBeUpdate", false);
                        
                        CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                    }
                    catch (AppException ex)
                    {
                        // An AppException is shown to the user and not rethrown. The finally block
                        // still runs, and the inquiry hook still fires with whatever the table
                        // holds.
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                    finally
                    {
                        // Runs even after a failed search, so whatever rows the table holds end up
                        // marked through the result control.
                        ucSearchResult1.CheckAll();
                        myInSearch = false;
                        Cursor.Current = oldCursor;
                    }

                    FormInquiryEventArgs params2 = new FormInquiryEventArgs(this, myDataTable);

                    myScriptObject.RunMethod("OnFormInquiry", new Type[] { params2.GetType() }, new object[] { params2 });
                }
            }
        }

        /// <summary>
        /// Adds a nullable bool tick column with a default of false, so rows already in the table
        /// and rows added later both read as unticked.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn col1 = new DataColumn();
            col1.DataType = typeof(bool);
            col1.AllowDBNull = true;
            col1.Caption = "Check";
            col1.ColumnName = "ToBeUpdate";
            col1.DefaultValue = false;
            myDataTable.Columns.Add(col1);
        }

        /// <summary>
        /// Handler for the grid's ReloadAllColumnsEvent. It latches myLoadAllColumns so later
        /// inquiries also pass true to BuildSQLColumnList, then reruns the basic search at once.
        /// Rows are not re-marked here.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            BasicSearch(true);
        }

        /// <summary>
        /// Return QT DocKeys in a long array.
        /// </summary>
        /// <returns>DocKeys of the selected QT</returns>
        public long[] GetSelectedDocKeys()
        {

            // Commits a pending tick edit in the grid before the table is queried, so a box the
            // user just clicked is counted.
            GridViewUtils.UpdateData(quotationGrid1.GridView);
            long[] docKeys = new long[0];
            // Returns an empty array when no row is ticked, whichever row has focus. Callers treat
            // an empty array as "nothing selected".
            if (myDataTable.Select("ToBeUpdate = True").Length > 0) 
                docKeys = DataTableHelper.GetSelectedKeyArray("ToBeUpdate", "DocKey", myDataTable);

            return docKeys;
        }

        /// <summary>
        /// Return QT DocNos in a string array.
        /// </summary>
        /// <returns>DocNos of the selected QT</returns>
        public string[] GetSelectedDocNos()
        {
            // Commit changes to tempTable
            quotationGrid1.EndEdit();

            List<string> resultArray = new List<string>();

            foreach (System.Data.DataRow row in myDataTable.Rows)
            {
                // Skips deleted rows and rows whose tick is DBNull. The result follows the table's
                // row order, not the grid's sort or grouping.
                if (row.RowState != System.Data.DataRowState.Deleted &&
                    (!row.IsNull("ToBeUpdate")) && System.Convert.ToBoolean(row["ToBeUpdate"]))
                    resultArray.Add(row["DocNo"].ToString());
            }
            return resultArray.ToArray();
        }

        /// <summary>
        /// Shows or hides both design-report menu items according to the TOOLS_RPT_SHOW right, then
        /// applies the location policy. The constructor calls it, and so does the access right
        /// listener, so it can run again while the form is open.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            bool accessDesignReport = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignDocumentStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(accessDesignReport);
            barBtnDesignListingStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(accessDesignReport);

            if (ucLocationSelector1 == null)
                return;

            myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight;
            // When the policy is on, the location filter is narrowed to exactly the user's main
            // location (From and To are equal) and the selector is disabled. When the policy is
            // off, only the enabled state is restored; the filter values are left as they were.
            if (myFilterByLocation)
            {
                ucLocationSelector1.Filter.Type = FilterType.Filtered;

                ucLocationSelector1.Filter.From = myUserAuthentication.MainLocation;
                ucLocationSelector1.Filter.To = myUserAuthentication.MainLocation;
                ucLocationSelector1.ApplyFilter();

                ucLocationSelector1.Enabled = false;
            }
            else
            {
                ucLocationSelector1.Enabled = true;
            }
        }

        /// <summary>
        /// Open selected Document
        /// </summary>
        private void GoToDocument()
        {
            // Uses the grid's focused view and opens its focused row as a QT document by DocKey.
            // Nothing happens when no data row is focused.
            DevExpress.XtraGrid.Views.Base.ColumnView currentView = (DevExpress.XtraGrid.Views.Base.ColumnView)quotationGrid1.GridControl.FocusedView;
            DataRow dr = currentView.GetDataRow(currentView.FocusedRowHandle);
            if (dr != null)
            {
                string docType = "QT";
                long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, docType, docKey);
            }
        }
        #endregion

        #region Events
        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            // Ignores the double-click unless the helper recorded a left-button press. After that,
            // only a click on a data row opens the document, and only for users with
            // SYS_BHV_DRILLDOWN.
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            if (GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    GoToDocument();
                }
            }
        }

        private void quotationGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            GridViewHelper.DrawGroupPanelString(sender, e, true, myDBSetting);
        }

        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            AdvancedSearch();
        }

        private void FormQTList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveCriteria();
        }

        /// <summary>
        /// Perform the searching function and fill the QT list.
        /// </summary>
        private void sbtnInquiry_Click(object sender, System.EventArgs e)
        {
            // Empty report type text means no item is selected. The search is refused because
            // preview and print both branch on the report type index.
            if (cbEditReportType.Text == "")
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(QuotationStringId.InfoMessage_ReportTypeDoesNotSelected));
                return;
            }

            // myLoadAllColumns stays false until the grid has raised ReloadAllColumnsEvent.
            BasicSearch(myLoadAllColumns);
            // Logs the readable criteria text together with the login user.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(QuotationString.InquiredPrintQuotationListing, myUserAuthentication.LoginUserID), myReportingCriteria.ReadableText);

            // The sort choice is applied to the grid columns again after every search. Index 1
            // sorts by DocDate and index 0 by DocNo; any other index leaves the current sort
            // unchanged.
            if (cbEditSortBy.Text != "")
            {
                if (cbEditSortBy.SelectedIndex == 1)
                {
                    quotationGrid1.GridView.Columns["DocDate"].SortOrder = ColumnSortOrder.Ascending;
                    quotationGrid1.GridView.Columns["DocNo"].SortOrder = ColumnSortOrder.None;
                }
                else if (cbEditSortBy.SelectedIndex == 0)
                {
                    quotationGrid1.GridView.Columns["DocNo"].SortOrder = ColumnSortOrder.Ascending;
                    quotationGrid1.GridView.Columns["DocDate"].SortOrder = ColumnSortOrder.None;
                }
            }


            // Marks all result rows through the result control, so a fresh inquiry previews or
            // prints every quotation found unless the user unticks some.
            ucSearchResult1.CheckAll();
            // The criteria tab shows the basic criteria text, replacing any advanced-search text.
            memoEdit_Criteria.Lines = myReportingCriteria.ReadableTextArray;

            // Enables the options toggle when the grid has been rebound by the search.
            sbtnToggleOptions.Enabled = quotationGrid1.DataSource != null;
        }



        /// <summary>
        /// Writes the chosen group-by into the criteria. Group-by is also a listing cache key, so
        /// changing it makes the next listing preview or print rebuild its data.
        /// </summary>
        private void cbEditGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                myReportingCriteria.GroupBy = (ListingGroupByOption)cbEditGroupBy.SelectedIndex;

            }
        }

        /// <summary>
        /// Stores the sort option and applies it to the grid columns straight away, so the grid
        /// reflects the choice before any new search. Index 1 sets DocDate ascending and clears
        /// DocNo; index 0 sets DocNo ascending and clears DocDate.
        /// </summary>
        private void cbEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria == null)
                return;
            if (myReportingCriteria.SortBy != (ListingSortByOption)cbEditSortBy.SelectedIndex)
            {
                myReportingCriteria.SortBy = (ListingSortByOption)cbEditSortBy.SelectedIndex;
            }

            if (cbEditSortBy.Text != "")
            {
                if (cbEditSortBy.SelectedIndex == 1)
                {
                    quotationGrid1.GridView.Columns["DocDate"].SortOrder = ColumnSortOrder.Ascending;
                    quotationGrid1.GridView.Columns["DocNo"].SortOrder = ColumnSortOrder.None;
                }
                else if (cbEditSortBy.SelectedIndex == 0)
                {
                    quotationGrid1.GridView.Columns["DocNo"].SortOrder = ColumnSortOrder.Ascending;
                    quotationGrid1.GridView.Columns["DocDate"].SortOrder = ColumnSortOrder.None;
                }
            }
        }


        /// <summary>
        /// Index 0 selects batch quotation documents and index 1 the quotation listing. The
        /// matching report type name and the database setting go to both the print and preview
        /// buttons. Other indices, such as -1, change nothing. It needs myReportingCriteria to be
        /// set, and LoadCriteria assigns it before setting this index.
        /// </summary>
        private void cbEditReportType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cbEditReportType.SelectedIndex == 0)
            {
                myReportingCriteria.ReportTypeOption = QuotationListingReportTypeOption.BatchPrintQuotation;
                printButton1.ReportType = "Quotation Document";
                printButton1.SetDBSetting(myDBSetting);

                previewButton1.ReportType = "Quotation Document";
                previewButton1.SetDBSetting(myDBSetting);
            }
            else if (cbEditReportType.SelectedIndex == 1)
            {
                myReportingCriteria.ReportTypeOption = QuotationListingReportTypeOption.PrintQuotationListing;
                printButton1.ReportType = "Quotation Listing";
                printButton1.SetDBSetting(myDBSetting);

                previewButton1.ReportType = "Quotation Listing";
                previewButton1.SetDBSetting(myDBSetting);
            }
        }



        private void cbCancelledStatus_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                myReportingCriteria.IsPrintCancelled = (CancelledDocumentOption)cbCancelledStatus.SelectedIndex;
            }
        }

        /// <summary>
        /// IsShowCriteria is one of the listing cache keys, so toggling it makes the next listing
        /// preview or print rebuild its data.
        /// </summary>
        private void chkEditShowCriteria_CheckedChanged(object sender, System.EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                myReportingCriteria.IsShowCriteria = chkEditShowCriteria.Checked;
            }
        }

        /// <summary>
        /// Hides or shows the whole criteria panel and swaps the button caption to the opposite
        /// action.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, System.EventArgs e)
        {
            panelCriteria.Visible = !panelCriteria.Visible;

            if (panelCriteria.Visible)
            {
                sbtnToggleOptions.Text = Localizer.GetString(QuotationStringId.Code_HideOptions);
            }
            else
            {
                sbtnToggleOptions.Text = Localizer.GetString(QuotationStringId.Code_ShowOptions);
            }
        }

        private void sbtnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        #endregion

        /// <summary>
        /// The layout is set for the current modules first. A listener is then registered to
        /// re-apply it whenever module settings change. Only after both steps does the
        /// OnFormInitialize script hook run, so scripts see the final layout.
        /// </summary>
        private void FormQTPrintSearch_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);
            FormInitialize();
        }
        private void FormInitialize()
        {
            FormInitializeEventArgs initializeEventArgs = new FormInitializeEventArgs(this);
            // Calls the script's OnFormInitialize with a single FormInitializeEventArgs argument.
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { initializeEventArgs.GetType() }, new object[] { initializeEventArgs });
        }

        /// <summary>
        /// KeyPreview is on, so these function keys reach the form first: F9 runs the inquiry, F8
        /// the preview, F7 the print, and F6 the options toggle. Each key acts only when its button
        /// is enabled.
        /// </summary>
        private void FormQTPrintSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sbtnInquiry.Enabled)
                {
                    sbtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (previewButton1.Enabled)
                {
                    previewButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (printButton1.Enabled)
                {
                    printButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled)
                {
                    sbtnToggleOptions.PerformClick();
                }
            }
        }

        /// <summary>
        /// Refuses with a message when nothing is ticked, then branches on the report type. Index 0
        /// previews the ticked quotations as documents and index 1 previews a listing of them; any
        /// other index does nothing.
        /// </summary>
        private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            long[] docKeys = GetSelectedDocKeys();
            if (docKeys.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(QuotationStringId.ErrorMessage_QuotationDoesNotSelected));
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            if (cbEditReportType.SelectedIndex == 0) // Batch print quotation documents
            {
                // A document preview needs INV_SALES_QT_DOC_REPORT_PREVIEW, and a false result
                // from the check ends the preview here.
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_DOC_REPORT_PREVIEW", this))
                    return;

                // With the printed-document policy on, each ticked quotation that already has a
                // print count needs INV_SALES_QT_PRINTED_PREVIEW, checked with a confirm message
                // naming its DocNo. The first refusal ends the preview.
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (DataRow dr in myDataTable.Select("ToBeUpdate = True"))
                    {
                        if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "QT",
                            CYDETOR.Data.Convert.ToInt64(dr["DocKey"])) > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_PRINTED_PREVIEW", this, Localizer.GetString(InvoicingStringId.ConfirmMessage_DocumentHasBeenPrinted, dr["DocNo"].ToString())))
                        {
                            return;
                        }
                    }
                }

                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                bool isCriteriaChanged = false;

                DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = TRUE");
                // Cache check for the document style: the data source is reused only when the last
                // build was also document style, the counts match, and each ticked key is in the
                // old list. Example: after a build for keys 10 and 11, ticking 10 and 11 again
                // reuses it. Ticking 10, 11 and 12 gives 3 against 2 and rebuilds. Coming from a
                // listing build, oldReportType is 1, so it also rebuilds.
                if (selectedRows.Length == oldDocKeyList.Count && oldReportType == 0)
                {
                    foreach (DataRow dr in selectedRows)
                    {
                        if (!oldDocKeyList.Contains(dr["DocKey"].ToString()))
                        {
                            isCriteriaChanged = true;
                            break;
                        }
                    }
                }
                else
                    isCriteriaChanged = true;


                if (isCriteriaChanged)
                {
                    // docKeys comes from the same ticked rows as selectedRows. The key list is
                    // rebuilt from those rows as strings, so the next Contains check compares like
                    // with like.
                    oldDataSource = myCommand.GetReportDataSource(docKeys, this.QuotationReportingCriteria);
                    oldDocKeyList = new System.Collections.ArrayList();
                    foreach (DataRow dr in selectedRows)
                    {
                        oldDocKeyList.Add(dr["DocKey"].ToString());
                    }

                    oldReportType = 0;
                }

                // UpdatePrintCountTableName ties print counting to QT. The two check handlers
                // repeat the printed-document checks for printing and for exporting from the
                // preview window.
                ReportInfo ourReportInfo = new ReportInfo(Localizer.GetString(QuotationString.BatchPrintQuotation), "INV_SALES_QT_DOC_REPORT_PRINT", "INV_SALES_QT_DOC_REPORT_EXPORT", myReportingCriteria.ReadableText);
                ourReportInfo.UpdatePrintCountTableName = "QT";
                ourReportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                ourReportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                ReportTool.PreviewReport(previewButton1.ReportType, oldDataSource, myDBSetting,
                    e.DefaultReport, false, myCommand.GetBasicReportOption(), ourReportInfo);           

                Cursor.Current = oldCursor;
                
            }
            else if (cbEditReportType.SelectedIndex == 1) // print quotation listing
            {
                // A listing preview needs INV_SALES_QT_LISTING_REPORT_PREVIEW, and no
                // printed-document checks are made for the listing.
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_LISTING_REPORT_PREVIEW", this))
                    return;

                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                bool isCriteriaChanged = false;

                DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = TRUE");
                // The listing cache also compares group-by, sort-by and show-criteria, which
                // travel in the criteria passed to the builder. Changing any of them, changing the
                // ticked keys, or coming from a document build forces a rebuild.
                if (selectedRows.Length == oldDocKeyList.Count && oldGroupBy == myReportingCriteria.GroupBy &&
                    oldSortBy == myReportingCriteria.SortBy && oldReportType == 1 &&
                    oldShowCriteria == myReportingCriteria.IsShowCriteria)
                {
                    foreach (DataRow dr in selectedRows)
                    {
                        if (!oldDocKeyList.Contains(dr["DocKey"].ToString()))
                        {
                            isCriteriaChanged = true;
                            break;
                        }
                    }
                }
                else
                    isCriteriaChanged = true;

                if (isCriteriaChanged)
                {
                    oldGroupBy = myReportingCriteria.GroupBy;
                    oldSortBy = myReportingCriteria.SortBy;
                    oldShowCriteria = myReportingCriteria.IsShowCriteria;

                    // The listing builder also receives myAdvancedCriteria, which is null after a
                    // basic search.
                    oldDataSource = myCommand.GetDocumentListingReportDataSource(docKeys,
                        this.QuotationReportingCriteria, myAdvancedCriteria);
                    oldDocKeyList = new System.Collections.ArrayList();
                    foreach (DataRow dr in selectedRows)
                    {
                        oldDocKeyList.Add(dr["DocKey"].ToString());
                    }

                    oldReportType = 1;
                }

                {
                    // For the listing report, no print-count table and no check handlers are set.
                    ReportInfo ourReportInfo = new ReportInfo(Localizer.GetString(QuotationString.PrintQuotationListing), "INV_SALES_QT_LISTING_REPORT_PRINT", "INV_SALES_QT_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);
                    
                    ReportTool.PreviewReport(previewButton1.ReportType, oldDataSource, myDBSetting,
                        e.DefaultReport, false, myCommand.GetBasicReportOption(), ourReportInfo);
                    Cursor.Current = oldCursor;
                }               
            }
        }      

        /// <summary>
        /// Registered as CheckBeforePrintEvent on the batch-document preview's ReportInfo. It
        /// returns true when the printed-document policy is off, or when every ticked quotation
        /// either has no print count or passes the INV_SALES_QT_PRINTED_PRINT check. It returns
        /// false at the first quotation that fails. The ticks are re-read from the table at the
        /// time of the check.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (DataRow dr in myDataTable.Select("ToBeUpdate = True"))
                {
                    if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "QT",
                        CYDETOR.Data.Convert.ToInt64(dr["DocKey"])) > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_PRINTED_PRINT", this, Localizer.GetString(InvoicingStringId.ConfirmMessage_DocumentHasBeenPrintedWithoutPreview, dr["DocNo"].ToString())))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Works the same way as CheckBeforePrint, but uses INV_SALES_QT_PRINTED_EXPORT and the
        /// exported-document confirm message.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (DataRow dr in myDataTable.Select("ToBeUpdate = True"))
                {
                    if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "QT",
                        CYDETOR.Data.Convert.ToInt64(dr["DocKey"])) > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_PRINTED_EXPORT", this, Localizer.GetString(InvoicingStringId.ConfirmMessage_DocumentHasBeenExported, dr["DocNo"].ToString())))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Print mirrors preview: the same empty-selection message and the same two cache checks.
        /// It uses the print rights, sends the report straight to ReportTool.PrintReport, and sets
        /// no check handlers, because the printed-document check runs up front here instead.
        /// </summary>
        private void printButton1_Print(object sender, PrintEventArgs e)
        {
            long[] docKeys = GetSelectedDocKeys();
            if (docKeys.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(QuotationStringId.ErrorMessage_QuotationDoesNotSelected));
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            if (cbEditReportType.SelectedIndex == 0)  // print batch quotation documents
            {
                // A document print needs INV_SALES_QT_DOC_REPORT_PRINT, the same right the
                // preview's ReportInfo names as its print right.
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_DOC_REPORT_PRINT", this))
                    return;

                // Uses INV_SALES_QT_PRINTED_PRINT with the without-preview confirm message, and
                // the first refusal cancels the whole print.
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (DataRow dr in myDataTable.Select("ToBeUpdate = True"))
                    {
                        if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "QT",
                            CYDETOR.Data.Convert.ToInt64(dr["DocKey"])) > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_PRINTED_PRINT", this, Localizer.GetString(InvoicingStringId.ConfirmMessage_DocumentHasBeenPrintedWithoutPreview, dr["DocNo"].ToString())))
                        {
                            return;
                        }
                    }
                }

                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                bool isCriteriaChanged = false;

                DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = TRUE");
                if (selectedRows.Length == oldDocKeyList.Count && oldReportType == 0)
                {
                    foreach (DataRow dr in selectedRows)
                    {
                        if (!oldDocKeyList.Contains(dr["DocKey"].ToString()))
                        {
                            isCriteriaChanged = true;
                            break;
                        }
                    }
                }
                else
                    isCriteriaChanged = true;

                if (isCriteriaChanged)
                {
                    // Preview and print share oldDataSource and oldDocKeyList, so previewing and
                    // then printing the same ticked quotations in the same style reuses one build.
                    oldDataSource = myCommand.GetReportDataSource(docKeys, this.QuotationReportingCriteria);
                    oldDocKeyList = new System.Collections.ArrayList();
                    foreach (DataRow dr in selectedRows)
                    {
                        oldDocKeyList.Add(dr["DocKey"].ToString());
                    }

                    oldReportType = 0;
                }

                ReportInfo ourReportInfo = new ReportInfo(Localizer.GetString(QuotationString.BatchPrintQuotation), "INV_SALES_QT_DOC_REPORT_PRINT", "INV_SALES_QT_DOC_REPORT_EXPORT", myReportingCriteria.ReadableText);
                ourReportInfo.UpdatePrintCountTableName = "QT";

                ReportTool.PrintReport(printButton1.ReportType, oldDataSource, myDBSetting,
                    e.DefaultReport, myCommand.GetBasicReportOption(), ourReportInfo);              

                Cursor.Current = oldCursor;
            }
            else if (cbEditReportType.SelectedIndex == 1) // print quotation listing
            {
                // A listing print needs INV_SALES_QT_LISTING_REPORT_PRINT; as with the listing
                // preview, no printed-document checks are made.
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_LISTING_REPORT_PRINT", this))
                    return;

                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                bool isCriteriaChanged = false;

                DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = TRUE");
                if (selectedRows.Length == oldDocKeyList.Count && oldGroupBy == myReportingCriteria.GroupBy &&
                    oldSortBy == myReportingCriteria.SortBy && oldReportType == 1 &&
                    oldShowCriteria == myReportingCriteria.IsShowCriteria)
                {
                    foreach (DataRow dr in selectedRows)
                    {
                        if (!oldDocKeyList.Contains(dr["DocKey"].ToString()))
                        {
                            isCriteriaChanged = true;
                            break;
                        }
                    }
                }
                else
                    isCriteriaChanged = true;

                if (isCriteriaChanged)
                {
                    oldGroupBy = myReportingCriteria.GroupBy;
                    oldSortBy = myReportingCriteria.SortBy;
                    oldShowCriteria = myReportingCriteria.IsShowCriteria;

                    oldDataSource = myCommand.GetDocumentListingReportDataSource(docKeys,
                        this.QuotationReportingCriteria, myAdvancedCriteria);
                    oldDocKeyList = new System.Collections.ArrayList();
                    foreach (DataRow dr in selectedRows)
                    {
                        oldDocKeyList.Add(dr["DocKey"].ToString());
                    }

                    oldReportType = 1;
                }

                {
                    ReportInfo ourReportInfo = new ReportInfo(Localizer.GetString(QuotationString.PrintQuotationListing), "INV_SALES_QT_LISTING_REPORT_PRINT", "INV_SALES_QT_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);
                    
                    ReportTool.PrintReport(printButton1.ReportType, oldDataSource, myDBSetting,
                        e.DefaultReport, myCommand.GetBasicReportOption(), ourReportInfo);
                    Cursor.Current = oldCursor;
                }
            }
        }

        /// <summary>
        /// Opens the report designer for the Quotation Document type used by the batch-document
        /// branch. The menu item is shown only to users with TOOLS_RPT_SHOW.
        /// </summary>
        private void barBtnDesignDocumentStyleReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReportTool.DesignReport("Quotation Document", myDBSetting);
        }

        /// <summary>
        /// Opens the report designer for the Quotation Listing type used by the listing branch.
        /// </summary>
        private void barBtnDesignListingStyleReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReportTool.DesignReport("Quotation Listing", myDBSetting);
        }

        /// <summary>
        /// Lays out the criteria group for the enabled modules. The currency row shows only with
        /// multi-currency, and the sales location row only with multi-location stock. The area,
        /// cancelled-status and advanced search rows move up to close the gaps. The four branches
        /// cover every combination of the two flags.
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController controller = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            if (!(controller.MultiCurrency.Enable) && !(controller.MultiLocationStock.Enable))
            {
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;
                lblSalesLocation.Visible = false;
                ucLocationSelector1.Visible = false;

                // Coordinates are 96-DPI design values, scaled by AutoScaleDimensions/96 and then
                // rounded. For example, a width of 120 turns x=132 into round(1.25 × 132) = 165. A
                // height of 120 turns y=154 into round(192.5), which Math.Round makes 192 because
                // it rounds halves to even.
                int lblSalesLocation_x_2 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 8));
                int lblSalesLocation_y_2 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 132));
                this.lblArea.Location = new Point(lblSalesLocation_x_2, lblSalesLocation_y_2);
                int ucAreaSelector1_x_2 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 132));
                int ucAreaSelector1_y_2 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 130));
                this.ucAreaSelector1.Location = new Point(ucAreaSelector1_x_2, ucAreaSelector1_y_2);

                int lblCancelled_x_2 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 8));
                int lblCancelled_y_2 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 154));
                this.lblCancelled.Location = new Point(lblCancelled_x_2, lblCancelled_y_2);
                int cbCancelledStatus_x_2 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 132));
                int cbCancelledStatus_y_2 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 152));
                this.cbCancelledStatus.Location = new Point(cbCancelledStatus_x_2, cbCancelledStatus_y_2);

                int simpleButtonAdvanceSearch_x_2 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 382));
                int simpleButtonAdvanceSearch_y_2 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 152));
                this.simpleButtonAdvanceSearch.Location = new Point(simpleButtonAdvanceSearch_x_2, simpleButtonAdvanceSearch_y_2);
                // Neither module enabled: the criteria group shrinks to 180 high and the panel to
                // 220, with the area and cancelled rows at 132 and 154.
                int groupBox_SearchCriteria_size_x_2 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 506));
                int groupBox_SearchCriteria_size_y_2 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 180));
                this.groupBox_SearchCriteria.Size = new System.Drawing.Size(groupBox_SearchCriteria_size_x_2, groupBox_SearchCriteria_size_y_2);
                int panelCriteriaSizeX2 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 792));
                int panelCriteriaSizeY2 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 220));
                this.panelCriteria.Size = new System.Drawing.Size(panelCriteriaSizeX2, panelCriteriaSizeY2);
            }
            else if (controller.MultiCurrency.Enable && controller.MultiLocationStock.Enable)
            {
                // Both modules enabled: the rows sit at 132 for currency, 154 for area, 176 for
                // location and 200 for cancelled, with the advanced search button at 196. The
                // group is 224 high and the panel 266.
                lblCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;
                lblSalesLocation.Visible = true;
                ucLocationSelector1.Visible = true;
                int lblSalesLocation_x = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 8));
                int lblSalesLocation_y = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 132));
                this.lblCurrency.Location = new Point(lblSalesLocation_x, lblSalesLocation_y);
                int ucCurrencySelector1_x = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 132));
                int ucCurrencySelector1_y = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 130));
                this.ucCurrencySelector1.Location = new Point(ucCurrencySelector1_x, ucCurrencySelector1_y);

                int lblSalesLocation_x_1 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 8));
                int lblSalesLocation_y_1 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 154));
                this.lblArea.Location = new Point(lblSalesLocation_x_1, lblSalesLocation_y_1);
                int ucAreaSelector1_x_1 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 132));
                int ucAreaSelector1_y_1 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 152));
                this.ucAreaSelector1.Location = new Point(ucAreaSelector1_x_1, ucAreaSelector1_y_1);

                int lblSalesLocation_x_3 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 8));
                int lblSalesLocation_y_3 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 176));
                this.lblSalesLocation.Location = new Point(lblSalesLocation_x_3, lblSalesLocation_y_3);
                int ucLocationSelector1_x_3 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 132));
                int ucLocationSelector1_y_3 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 174));
                this.ucLocationSelector1.Location = new Point(ucLocationSelector1_x_3, ucLocationSelector1_y_3);

                int lblCancelled_x_3 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 8));
                int lblCancelled_y_3 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 200));
                this.lblCancelled.Location = new Point(lblCancelled_x_3, lblCancelled_y_3);
                int cbCancelledStatus_x_3 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 132));
                int cbCancelledStatus_y_3 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 198));
                this.cbCancelledStatus.Location = new Point(cbCancelledStatus_x_3, cbCancelledStatus_y_3);

                int simpleButtonAdvanceSearch_x_3 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 382));
                int simpleButtonAdvanceSearch_y_3 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 196));
                this.simpleButtonAdvanceSearch.Location = new Point(simpleButtonAdvanceSearch_x_3, simpleButtonAdvanceSearch_y_3);
                int groupBox_SearchCriteria_size_x_3 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 506));
                int groupBox_SearchCriteria_size_y_3 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 224));
                this.groupBox_SearchCriteria.Size = new System.Drawing.Size(groupBox_SearchCriteria_size_x_3, groupBox_SearchCriteria_size_y_3);
                int panelCriteriaSizeX3 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 792));
                int panelCriteriaSizeY3 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 266));
                this.panelCriteria.Size = new System.Drawing.Size(panelCriteriaSizeX3, panelCriteriaSizeY3);
            }
            else if (controller.MultiCurrency.Enable && !(controller.MultiLocationStock.Enable))
            {
                // Currency only: the currency, area and cancelled rows sit at 132, 154 and 176,
                // the group is 200 high and the panel 240.
                lblCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;
                lblSalesLocation.Visible = false;
                ucLocationSelector1.Visible = false;

                int lblSalesLocation_x_3 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 8));
                int lblSalesLocation_y_3 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 132));
                this.lblCurrency.Location = new Point(lblSalesLocation_x_3, lblSalesLocation_y_3);
                int ucCurrencySelector1_x_3 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 132));
                int ucCurrencySelector1_y_3 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 130));
                this.ucCurrencySelector1.Location = new Point(ucCurrencySelector1_x_3, ucCurrencySelector1_y_3);

                int lblSalesLocation_x_4 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 8));
                int lblSalesLocation_y_4 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 154));
                this.lblArea.Location = new Point(lblSalesLocation_x_4, lblSalesLocation_y_4);
                int ucAreaSelector1_x_4 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 132));
                int ucAreaSelector1_y_4 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 152));
                this.ucAreaSelector1.Location = new Point(ucAreaSelector1_x_4, ucAreaSelector1_y_4);

                int lblCancelled_x_4 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 8));
                int lblCancelled_y_4 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 176));
                this.lblCancelled.Location = new Point(lblCancelled_x_4, lblCancelled_y_4);
                int cbCancelledStatus_x_4 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 132));
                int cbCancelledStatus_y_4 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 174));
                this.cbCancelledStatus.Location = new Point(cbCancelledStatus_x_4, cbCancelledStatus_y_4);

                int simpleButtonAdvanceSearch_x_4 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 382));
                int simpleButtonAdvanceSearch_y_4 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 172));
                this.simpleButtonAdvanceSearch.Location = new Point(simpleButtonAdvanceSearch_x_4, simpleButtonAdvanceSearch_y_4);
                int groupBox_SearchCriteria_size_x_4 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 506));
                int groupBox_SearchCriteria_size_y_4 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 200));
                this.groupBox_SearchCriteria.Size = new System.Drawing.Size(groupBox_SearchCriteria_size_x_4, groupBox_SearchCriteria_size_y_4);
                int panelCriteriaSizeX4 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 792));
                int panelCriteriaSizeY4 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 240));
                this.panelCriteria.Size = new System.Drawing.Size(panelCriteriaSizeX4, panelCriteriaSizeY4);
            }
            else if (!(controller.MultiCurrency.Enable) && controller.MultiLocationStock.Enable)
            {
                // Location only: area sits at 132, location at 154 and cancelled at 176, with the
                // same 200 and 240 sizes as the currency-only case.
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;
                lblSalesLocation.Visible = true;
                ucLocationSelector1.Visible = true;

                int lblSalesLocation_x_5 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 8));
                int lblSalesLocation_y_5 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 132));
                this.lblArea.Location = new Point(lblSalesLocation_x_5, lblSalesLocation_y_5);
                int ucAreaSelector1_x_5 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 132));
                int ucAreaSelector1_y_5 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 130));
                this.ucAreaSelector1.Location = new Point(ucAreaSelector1_x_5, ucAreaSelector1_y_5);

                int lblSalesLocation_x_6 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 8));
                int lblSalesLocation_y_6 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 154));
                this.lblSalesLocation.Location = new Point(lblSalesLocation_x_6, lblSalesLocation_y_6);
                int ucLocationSelector1_x_6 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 132));
                int ucLocationSelector1_y_6 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 152));
                this.ucLocationSelector1.Location = new Point(ucLocationSelector1_x_6, ucLocationSelector1_y_6);

                int lblCancelled_x_5 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 8));
                int lblCancelled_y_5 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 176));
                this.lblCancelled.Location = new Point(lblCancelled_x_5, lblCancelled_y_5);
                int cbCancelledStatus_x_5 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 132));
                int cbCancelledStatus_y_5 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 174));
                this.cbCancelledStatus.Location = new Point(cbCancelledStatus_x_5, cbCancelledStatus_y_5);

                int simpleButtonAdvanceSearch_x_5 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 382));
                int simpleButtonAdvanceSearch_y_5 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 172));
                this.simpleButtonAdvanceSearch.Location = new Point(simpleButtonAdvanceSearch_x_5, simpleButtonAdvanceSearch_y_5);
                int groupBox_SearchCriteria_size_x_5 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 506));
                int groupBox_SearchCriteria_size_y_5 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 200));
                this.groupBox_SearchCriteria.Size = new System.Drawing.Size(groupBox_SearchCriteria_size_x_5, groupBox_SearchCriteria_size_y_5);
                int panelCriteriaSizeX5 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Width / (float)96) * 792));
                int panelCriteriaSizeY5 = CYDETOR.Data.Convert.ToInt32(Math.Round(((float)base.AutoScaleDimensions.Height / (float)96) * 240));
                this.panelCriteria.Size = new System.Drawing.Size(panelCriteriaSizeX5, panelCriteriaSizeY5);
            }
        }

        /// <summary>
        /// Module listener callback. BeginInvoke posts SetModuleFeature to the form's UI thread and
        /// returns without waiting, so the relayout runs later on that thread, whichever thread
        /// raised the change.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }
    }
}
