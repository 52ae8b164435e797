/*
 * Runs the quotation listing window: a grid of quotation master rows plus the commands that act on
 * the focused row or on a key or number given from outside. The constructor creates the quotation
 * command, report and script objects and wires a CommandFormController that raises this form's
 * private handlers when its links, buttons and menu are used. Load reads the saved startup
 * settings and hands the show-at-startup flag to the controller. SetupDataSource is the only
 * method that builds the grid table, and UpdateDataSet patches that table when quotations change
 * elsewhere. Static methods repeat the same access-right and printed-document checks without an
 * open form, and script hooks run at initialize, data load, preview, print and close.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Help;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.ActivityStream;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    [CYDETOR.Application.SingleInstanceThreadForm()]

    public class FormQuotationCmd : DevExpress.XtraEditors.XtraForm
    {
        #region FormEventArgs Class
        /// <summary>
        /// Base argument handed to script methods. It keeps a reference to the form instead of
        /// copying values, so each property returns whatever the form holds at the moment it is
        /// read.
        /// </summary>
        public class FormEventArgs
        {
            /// <summary>
            /// Set once by the constructor and never changed.
            /// </summary>
            private FormQuotationCmd myForm = null;

            public FormEventArgs(FormQuotationCmd form)
            {
                myForm = form;
            }

            public QuotationCommand Command
            {
                // Returns the form's live command field, which FormQuotationCmd_FormClosed sets to
                // null before OnFormClosed runs, so closing scripts see null here.
                get { return myForm.myQuotationCmd; }
            }

            public DevExpress.XtraBars.BarManager BarManager
            {
                get { return myForm.barManager1; }
            }

            public PanelControl PanelAction
            {
                get { return myForm.panelCmd; }
            }

            public PanelControl PanelGrid
            {
                get { return myForm.panelGrid; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                // Goes through the QuotationGrid wrapper to reach the underlying DevExpress
                // GridControl, so scripts can change columns or appearance directly.
                get { return myForm.quotationGrid1.GridControl; }
            }

            public FormQuotationCmd Form
            {
                get { return myForm; }
            }

            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }
        #endregion

        #region FormInitializeEventArgs Class
        /// <summary>
        /// Passed to the OnFormInitialize script from FormQuotationCmd_Load, before the
        /// controller's ShowAll is called. On a fresh open the grid table has not been loaded yet
        /// at that point.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormQuotationCmd form)
                : base(form)
            {
            }
        }
        #endregion

        #region FormClosedEventArgs Class
        /// <summary>
        /// Passed to OnFormClosed after the grid table has been disposed and the command released,
        /// so scripts should not expect data through it.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormQuotationCmd form)
                : base(form)
            {
            }
        }
        #endregion

        #region FormLoadDataEventArgs Class
        /// <summary>
        /// Passed to OnFormLoadData after each SetupDataSource call. If loading threw, the table is
        /// whatever the form held before: null on the first load, otherwise the previous table.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable = null;
            /// <summary>
            /// Stores the table reference as given. Scripts that change its rows change the grid's
            /// own data source.
            /// </summary>
            public FormLoadDataEventArgs(FormQuotationCmd form, DataTable gridDataTable)
                : base(form)
            {
                myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable
            {
                get { return myGridDataTable; }
            }
        }
        #endregion

        /// <summary>
        /// Connection settings given to the constructor and used for every query, policy lookup and
        /// report call made by this form.
        /// </summary>
        DBSetting myDBSetting = null;
        /// <summary>
        /// One command object shared by all instance actions of this form. It also holds the
        /// startup load settings and the report option.
        /// </summary>
        QuotationCommand myQuotationCmd = null;
        QuotationListingReport myQuotationListingReport = null;
        /// <summary>
        /// The grid's data source. It is null until SetupDataSource first runs, ShowAllRecords
        /// checks it to avoid reloading, and it is disposed and reset on close.
        /// </summary>
        DataTable myCmdDataTable = null;

        CommandFormController myCommandFormController = null;

        /// <summary>
        /// Starts false and becomes true once the grid asks for every column. From then on every
        /// refresh builds the full column list.
        /// </summary>
        private bool myLoadAllColumns;
        /// <summary>
        /// Kept so the same delegate instance can be removed from QuotationCommand.DataSetUpdate on
        /// close. A new instance would not match the registered one.
        /// </summary>
        AsyncDataSetUpdateDelegate myUpdateDataSetDelegate = null;
        /// <summary>
        /// Started at the top of the constructor and stopped at the end of Load, so the logged time
        /// covers both building and first loading of the window.
        /// </summary>
        CYDETOR.Misc.Profiler myProfiler = null;
        /// <summary>
        /// Script object named QuotationCommandForm. It receives the form events and the
        /// before-preview and before-print hooks.
        /// </summary>
        CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject = null;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        #region Standard Code
        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds only the designer's container items, such as the bar manager; the
            // rest of the controls are disposed through the Controls collection by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormQuotationCmd));
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.quotationGrid1 = new CYDETOR.TelroNex.Invoicing.Sales.Quotation.QuotationGrid();
            this.chkEdtShowAtStartup = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.bbiDesignDocStyle = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDesignList = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDesignDetailList = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDesignOutstandingList = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDesignDetailOutstanding = new DevExpress.XtraBars.BarButtonItem();
            this.bbiReportOption = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDocStyleReportControl = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelCmd = new DevExpress.XtraEditors.PanelControl();
            this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblShowAll = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).BeginInit();
            this.panelCmd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelGrid
            // 
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.printButton1);
            this.panelGrid.Controls.Add(this.previewButton1);
            this.panelGrid.Controls.Add(this.quotationGrid1);
            this.panelGrid.Controls.Add(this.chkEdtShowAtStartup);
            this.panelGrid.Controls.Add(this.sbtnEdit);
            this.panelGrid.Controls.Add(this.sbtnDelete);
            this.panelGrid.Controls.Add(this.sbtnRefresh);
            this.panelGrid.Controls.Add(this.sbtnView);
            this.panelGrid.Name = "panelGrid";
            // 
            // printButton1
            // 
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            // 
            // previewButton1
            // 
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            // 
            // quotationGrid1
            // 
            resources.ApplyResources(this.quotationGrid1, "quotationGrid1");
            this.quotationGrid1.Name = "quotationGrid1";
            this.quotationGrid1.ShowTickColumn = true;
            this.quotationGrid1.TickColumnFieldName = "";
            this.quotationGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.quotationGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.quotationGrid1_DrawGroupPanelEvent);
            // 
            // chkEdtShowAtStartup
            // 
            resources.ApplyResources(this.chkEdtShowAtStartup, "chkEdtShowAtStartup");
            this.chkEdtShowAtStartup.Name = "chkEdtShowAtStartup";
            this.chkEdtShowAtStartup.Properties.AccessibleDescription = resources.GetString("chkEdtShowAtStartup.Properties.AccessibleDescription");
            this.chkEdtShowAtStartup.Properties.AccessibleName = resources.GetString("chkEdtShowAtStartup.Properties.AccessibleName");
            this.chkEdtShowAtStartup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.BackColor")));
            this.chkEdtShowAtStartup.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.GradientMode")));
            this.chkEdtShowAtStartup.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.Image")));
            this.chkEdtShowAtStartup.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtShowAtStartup.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtShowAtStartup.Properties.AutoHeight")));
            this.chkEdtShowAtStartup.Properties.Caption = resources.GetString("chkEdtShowAtStartup.Properties.Caption");
            this.chkEdtShowAtStartup.Properties.DisplayValueChecked = resources.GetString("chkEdtShowAtStartup.Properties.DisplayValueChecked");
            this.chkEdtShowAtStartup.Properties.DisplayValueGrayed = resources.GetString("chkEdtShowAtStartup.Properties.DisplayValueGrayed");
            this.chkEdtShowAtStartup.Properties.DisplayValueUnchecked = resources.GetString("chkEdtShowAtStartup.Properties.DisplayValueUnchecked");
            this.chkEdtShowAtStartup.CheckedChanged += new System.EventHandler(this.chkEdtShowAtStartup_CheckedChanged);
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            // 
            // sbtnDelete
            // 
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
            this.sbtnDelete.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("sbtnDelete.Appearance.GradientMode")));
            this.sbtnDelete.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDelete.Appearance.Image")));
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            this.sbtnDelete.Name = "sbtnDelete";
            // 
            // sbtnRefresh
            // 
            resources.ApplyResources(this.sbtnRefresh, "sbtnRefresh");
            this.sbtnRefresh.Name = "sbtnRefresh";
            // 
            // sbtnView
            // 
            resources.ApplyResources(this.sbtnView, "sbtnView");
            this.sbtnView.Name = "sbtnView";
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
            this.bbiDesignDocStyle,
            this.bbiDesignList,
            this.bbiDesignDetailList,
            this.bbiDesignOutstandingList,
            this.bbiDesignDetailOutstanding,
            this.bbiReportOption,
            this.barSubItem2,
            this.barButtonItem1,
            this.barBtnDocStyleReportControl});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 10;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesignDocStyle),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesignList),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesignDetailList),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesignOutstandingList, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesignDetailOutstanding),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiReportOption, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDocStyleReportControl)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // bbiDesignDocStyle
            // 
            resources.ApplyResources(this.bbiDesignDocStyle, "bbiDesignDocStyle");
            this.bbiDesignDocStyle.Id = 1;
            this.bbiDesignDocStyle.Name = "bbiDesignDocStyle";
            this.bbiDesignDocStyle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDocStyle_ItemClick);
            // 
            // bbiDesignList
            // 
            resources.ApplyResources(this.bbiDesignList, "bbiDesignList");
            this.bbiDesignList.Id = 2;
            this.bbiDesignList.Name = "bbiDesignList";
            this.bbiDesignList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignList_ItemClick);
            // 
            // bbiDesignDetailList
            // 
            resources.ApplyResources(this.bbiDesignDetailList, "bbiDesignDetailList");
            this.bbiDesignDetailList.Id = 3;
            this.bbiDesignDetailList.Name = "bbiDesignDetailList";
            this.bbiDesignDetailList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignDetailList_ItemClick);
            // 
            // bbiDesignOutstandingList
            // 
            resources.ApplyResources(this.bbiDesignOutstandingList, "bbiDesignOutstandingList");
            this.bbiDesignOutstandingList.Id = 4;
            this.bbiDesignOutstandingList.Name = "bbiDesignOutstandingList";
            this.bbiDesignOutstandingList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignOutstandingList_ItemClick);
            // 
            // bbiDesignDetailOutstanding
            // 
            resources.ApplyResources(this.bbiDesignDetailOutstanding, "bbiDesignDetailOutstanding");
            this.bbiDesignDetailOutstanding.Id = 5;
            this.bbiDesignDetailOutstanding.Name = "bbiDesignDetailOutstanding";
            this.bbiDesignDetailOutstanding.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignDetailOustanding_ItemClick);
            // 
            // bbiReportOption
            // 
            resources.ApplyResources(this.bbiReportOption, "bbiReportOption");
            this.bbiReportOption.Id = 6;
            this.bbiReportOption.Name = "bbiReportOption";
            this.bbiReportOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiReportOption_ItemClick);
            // 
            // barBtnDocStyleReportControl
            // 
            resources.ApplyResources(this.barBtnDocStyleReportControl, "barBtnDocStyleReportControl");
            this.barBtnDocStyleReportControl.Id = 9;
            this.barBtnDocStyleReportControl.Name = "barBtnDocStyleReportControl";
            this.barBtnDocStyleReportControl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDocStyleReportControl_ItemClick);
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 7;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
            this.barSubItem2.MergeOrder = 2;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 8;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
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
            // panelCmd
            // 
            resources.ApplyResources(this.panelCmd, "panelCmd");
            this.panelCmd.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelCmd.Appearance.BackColor")));
            this.panelCmd.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("panelCmd.Appearance.ForeColor")));
            this.panelCmd.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panelCmd.Appearance.GradientMode")));
            this.panelCmd.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("panelCmd.Appearance.Image")));
            this.panelCmd.Appearance.Options.UseBackColor = true;
            this.panelCmd.Appearance.Options.UseForeColor = true;
            this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCmd.Controls.Add(this.lblFind);
            this.panelCmd.Controls.Add(this.lblPrint);
            this.panelCmd.Controls.Add(this.lblNew);
            this.panelCmd.Controls.Add(this.lblShowAll);
            this.panelCmd.Controls.Add(this.label1);
            this.panelCmd.Name = "panelCmd";
            // 
            // lblFind
            // 
            resources.ApplyResources(this.lblFind, "lblFind");
            this.lblFind.Name = "lblFind";
            this.lblFind.Properties.AccessibleDescription = resources.GetString("lblFind.Properties.AccessibleDescription");
            this.lblFind.Properties.AccessibleName = resources.GetString("lblFind.Properties.AccessibleName");
            this.lblFind.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblFind.Properties.Appearance.BackColor")));
            this.lblFind.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblFind.Properties.Appearance.GradientMode")));
            this.lblFind.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblFind.Properties.Appearance.Image")));
            this.lblFind.Properties.Appearance.Options.UseBackColor = true;
            this.lblFind.Properties.AutoHeight = ((bool)(resources.GetObject("lblFind.Properties.AutoHeight")));
            this.lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblFind.Properties.Caption = resources.GetString("lblFind.Properties.Caption");
            this.lblFind.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblFind.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lblFind.Properties.Mask.AutoComplete")));
            this.lblFind.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lblFind.Properties.Mask.BeepOnError")));
            this.lblFind.Properties.Mask.EditMask = resources.GetString("lblFind.Properties.Mask.EditMask");
            this.lblFind.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lblFind.Properties.Mask.IgnoreMaskBlank")));
            this.lblFind.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lblFind.Properties.Mask.MaskType")));
            this.lblFind.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lblFind.Properties.Mask.PlaceHolder")));
            this.lblFind.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lblFind.Properties.Mask.SaveLiteral")));
            this.lblFind.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lblFind.Properties.Mask.ShowPlaceHolders")));
            this.lblFind.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lblFind.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lblFind.Properties.NullValuePrompt = resources.GetString("lblFind.Properties.NullValuePrompt");
            this.lblFind.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lblFind.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblPrint
            // 
            resources.ApplyResources(this.lblPrint, "lblPrint");
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Properties.AccessibleDescription = resources.GetString("lblPrint.Properties.AccessibleDescription");
            this.lblPrint.Properties.AccessibleName = resources.GetString("lblPrint.Properties.AccessibleName");
            this.lblPrint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPrint.Properties.Appearance.BackColor")));
            this.lblPrint.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblPrint.Properties.Appearance.GradientMode")));
            this.lblPrint.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblPrint.Properties.Appearance.Image")));
            this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
            this.lblPrint.Properties.AutoHeight = ((bool)(resources.GetObject("lblPrint.Properties.AutoHeight")));
            this.lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblPrint.Properties.Caption = resources.GetString("lblPrint.Properties.Caption");
            this.lblPrint.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblPrint.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lblPrint.Properties.Mask.AutoComplete")));
            this.lblPrint.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lblPrint.Properties.Mask.BeepOnError")));
            this.lblPrint.Properties.Mask.EditMask = resources.GetString("lblPrint.Properties.Mask.EditMask");
            this.lblPrint.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lblPrint.Properties.Mask.IgnoreMaskBlank")));
            this.lblPrint.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lblPrint.Properties.Mask.MaskType")));
            this.lblPrint.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lblPrint.Properties.Mask.PlaceHolder")));
            this.lblPrint.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lblPrint.Properties.Mask.SaveLiteral")));
            this.lblPrint.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lblPrint.Properties.Mask.ShowPlaceHolders")));
            this.lblPrint.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lblPrint.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lblPrint.Properties.NullValuePrompt = resources.GetString("lblPrint.Properties.NullValuePrompt");
            this.lblPrint.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lblPrint.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Name = "lblNew";
            this.lblNew.Properties.AccessibleDescription = resources.GetString("lblNew.Properties.AccessibleDescription");
            this.lblNew.Properties.AccessibleName = resources.GetString("lblNew.Properties.AccessibleName");
            this.lblNew.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.Appearance.BackColor")));
            this.lblNew.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblNew.Properties.Appearance.GradientMode")));
            this.lblNew.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblNew.Properties.Appearance.Image")));
            this.lblNew.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew.Properties.AutoHeight = ((bool)(resources.GetObject("lblNew.Properties.AutoHeight")));
            this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblNew.Properties.Caption = resources.GetString("lblNew.Properties.Caption");
            this.lblNew.Properties.LinkColor = System.Drawing.Color.DarkGoldenrod;
            this.lblNew.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lblNew.Properties.Mask.AutoComplete")));
            this.lblNew.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lblNew.Properties.Mask.BeepOnError")));
            this.lblNew.Properties.Mask.EditMask = resources.GetString("lblNew.Properties.Mask.EditMask");
            this.lblNew.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lblNew.Properties.Mask.IgnoreMaskBlank")));
            this.lblNew.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lblNew.Properties.Mask.MaskType")));
            this.lblNew.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lblNew.Properties.Mask.PlaceHolder")));
            this.lblNew.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lblNew.Properties.Mask.SaveLiteral")));
            this.lblNew.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lblNew.Properties.Mask.ShowPlaceHolders")));
            this.lblNew.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lblNew.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lblNew.Properties.NullValuePrompt = resources.GetString("lblNew.Properties.NullValuePrompt");
            this.lblNew.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lblNew.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblShowAll
            // 
            resources.ApplyResources(this.lblShowAll, "lblShowAll");
            this.lblShowAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblShowAll.ForeColor = System.Drawing.Color.Black;
            this.lblShowAll.Name = "lblShowAll";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(115)))), ((int)(((byte)(250)))));
            this.label1.Name = "label1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Quotation.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormQuotationCmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelCmd);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormQuotationCmd";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormQuotationCmd_FormClosed);
            this.Load += new System.EventHandler(this.FormQuotationCmd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).EndInit();
            this.panelCmd.ResumeLayout(false);
            this.panelCmd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        /// <summary>
        /// Custom grid wrapper. It supplies the SQL column list, the focused DataRow and the
        /// ReloadAllColumnsEvent used below.
        /// </summary>
        private QuotationGrid quotationGrid1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem bbiDesignDetailList;
        private DevExpress.XtraBars.BarButtonItem bbiDesignDetailOutstanding;
        private DevExpress.XtraBars.BarButtonItem bbiDesignDocStyle;
        private DevExpress.XtraBars.BarButtonItem bbiDesignList;
        private DevExpress.XtraBars.BarButtonItem bbiDesignOutstandingList;
        private DevExpress.XtraBars.BarButtonItem bbiReportOption;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        /// <summary>
        /// Mirrors the database registry flag that decides whether the list loads when the form
        /// opens.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkEdtShowAtStartup;
        private DevExpress.XtraEditors.HyperLinkEdit lblFind;
        private DevExpress.XtraEditors.HyperLinkEdit lblNew;
        private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
        private DevExpress.XtraEditors.PanelControl panelCmd;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblShowAll;
        private DevExpress.XtraBars.BarButtonItem barBtnDocStyleReportControl;
        #endregion
        /// <summary>
        /// The order matters here. The profiler starts before InitializeComponent so the timing
        /// includes building the controls. The command, grid and report buttons are set up before
        /// InitCommandFormController hands them to the controller.
        /// </summary>
        public FormQuotationCmd(DBSetting dbSetting)
        {
            myProfiler = new CYDETOR.Misc.Profiler("Quotation", CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).GetProfilerLogPath());
            myProfiler.Start();
            
            InitializeComponent();
            this.AfterInitializeComponent();

            // The script object is created from the parameter, before myDBSetting is assigned, so
            // it does not depend on field order.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "QuotationCommandForm");

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myQuotationCmd = QuotationCommand.Create(dbSetting);
            myQuotationListingReport = QuotationListingReport.Create(dbSetting);

            // Subscribes this form to quotation changes saved elsewhere; UpdateDataSet then edits
            // the loaded table without a full reload. The delegate is stored so
            // FormQuotationCmd_FormClosed can unsubscribe it.
            QuotationCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));

            // Overrides the designer's true value before Initialize, so the list opens without a
            // tick column.
            quotationGrid1.ShowTickColumn = false;
            quotationGrid1.Initialize(dbSetting);

            //Print Button
            this.printButton1.ReportType = "Quotation Document";
            // Both buttons print the "Quotation Document" report type. They only receive the
            // connection here; their clicks reach PrintDocument and PreviewDocument through the
            // controller.
            this.printButton1.SetDBSetting(myDBSetting);
            this.previewButton1.ReportType = "Quotation Document";
            this.previewButton1.SetDBSetting(myDBSetting);
            

            //Controller
            InitCommandFormController(this.barManager1);
            
            //Initialize Report
            RefreshDesignReport();
            // RefreshDesignReport runs once above for the current rights and again whenever access
            // rights change; the form is passed as the listener's owner.
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);

            // Sets the same topic as the designer's HelpTopicId through the shared help provider,
            // so help requests from the header resolve to Quotation.htm.
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Quotation.htm");

            //ActivityStream
            Activity.Log(myDBSetting, "QT", 0, 0, Localizer.GetString(QuotationString.OpenedQuotationListWindow, myUserAuthentication.LoginUserID), "");
        }
        /// <summary>
        /// Opens FormQuotationEntry through a ThreadForm, naming the form by its assembly-qualified
        /// type and the constructor by the quotation's runtime type. Show returns at once, so
        /// callers never wait for the entry form to close.
        /// </summary>
        public static void StartEntryForm(Quotation quotation)
        {                                 
            ThreadForm form = new ThreadForm(typeof(FormQuotationEntry).AssemblyQualifiedName, new Type[] { quotation.GetType() }, new object[] { quotation });
            form.Show();
        }



        #region Public Static Function
        /// <summary>
        /// Static entry point for a new quotation when no listing window is open. It creates its
        /// own command object, and an AppException is shown with no owner window.
        /// </summary>
        public static void NewDocument(CYDETOR.Data.DBSetting dbSetting)
        {
            try
            {
                if (UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_QT_NEW", true) == false) return;

                StartEntryForm(QuotationCommand.Create(dbSetting).AddNew());
            }
            catch (AppException appException)
            {
                AppMessage.ShowErrorMessage(null, appException.Message);
            }
        }

        /// <summary>
        /// Checks the view right first, then loads the document. A null result means the key does
        /// not exist and gives an information message, not an error.
        /// </summary>
        public static void ViewDocument(CYDETOR.Data.DBSetting dbSetting, long docKey)
        {
            try
            {
                if (UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_QT_VIEW", true) == false) return;

                Quotation quotation;
                QuotationCommand cmd = QuotationCommand.Create(dbSetting);

                quotation = cmd.View(docKey);

                if (quotation == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(QuotationStringId.ErrorMessage_RecordDoesNotExist));
                    return;
                }

                StartEntryForm(quotation);
            }
            catch (AppException appException)
            {
                AppMessage.ShowErrorMessage(null, appException.Message);
            }
        }

        /// <summary>
        /// Resolves a document number to its key with a parameterized query, then defers to the key
        /// overload, which also performs the access check. An unknown number shows an error naming
        /// that number and stops before any access check.
        /// </summary>
        public static void ViewDocument(CYDETOR.Data.DBSetting dbSetting, string docNo)
        {
            try
            {
                object scalarValue = dbSetting.ExecuteScalar("SELECT DocKey FROM QT WHERE DocNo=?", docNo);

                if (scalarValue == null)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(QuotationStringId.ErrorMessage_UnableToViewQuotation, docNo));
                    return;
                }

                // The DocKey column is expected to come back as a 64-bit integer. The value is
                // cast directly and not converted.
                long docKey = (long)scalarValue;

                ViewDocument(dbSetting, docKey);
            }
            catch (AppException appException)
            {
                AppMessage.ShowErrorMessage(appException.Message);
            }
        }

        /// <summary>
        /// Static edit with three gates in order: the edit right; the printed-document right,
        /// required only when the general option is on and the print count is above zero; and the
        /// transferred-document rule. For example, with the option on and a quotation printed
        /// twice, INV_SALES_QT_PRINTED_EDIT is also needed.
        /// </summary>
        public static void EditDocument(CYDETOR.Data.DBSetting dbSetting, long docKey)
        {
            try
            {
                if (UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_QT_EDIT", true) == false) return;

                if ((SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) &&
                    (DocumentHelper.GetDocumentPrintCount(dbSetting, "QT", docKey) > 0) &&
                    (UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_QT_PRINTED_EDIT", Localizer.GetString(BaseStringId.FunctionName_Edit)) == false)) return;

                Quotation quotation;
                QuotationCommand cmd = QuotationCommand.Create(dbSetting);

                quotation = cmd.Edit(docKey);

                if (quotation == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(QuotationStringId.ErrorMessage_RecordDoesNotExist));
                    return;
                }

                if (quotation.ToDocType.ToString().Length > 0)
                {
                    if (SystemOptionPolicy.GetOrCreate(dbSetting).QuotationSystemOptionPolicy.UseCanEditTransferredDocumentsInOption == true)
                    {
                        if (SystemOptionPolicy.GetOrCreate(dbSetting).QuotationSystemOptionPolicy.CanEditTransferredDocuments == false)
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.SystemOption_DoNotAllowEditTransferredDocument));
                            return;
                        }
                    }
                    else if (UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_QT_EDIT_TRANSFERRED_ITEMS", Localizer.GetString(BaseStringId.SystemOption_DoNotAllowEditTransferredDocument)) == false)
                    {
                        return;
                    }
                }

                StartEntryForm(quotation);
            }
            catch (AppException appException)
            {
                AppMessage.ShowErrorMessage(null, appException.Message);
            }
        }

        /// <summary>
        /// Same number-to-key lookup as the view overload, with its own error text.
        /// </summary>
        public static void EditDocument(CYDETOR.Data.DBSetting dbSetting, string docNo)
        {
            try
            {
                object scalarValue = dbSetting.ExecuteScalar("SELECT DocKey FROM QT WHERE DocNo=?", docNo);

                if (scalarValue == null)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(QuotationStringId.ErrorMessage_UnableToEditQuotation, docNo));
                    return;
                }

                long docKey = (long)scalarValue;

                EditDocument(dbSetting, docKey);
            }
            catch (AppException appException)
            {
                AppMessage.ShowErrorMessage(appException.Message);
            }
        }

        /// <summary>
        /// Static print without a window. After the two access gates it reads the document number
        /// only to build the report title. If the key has no row, nothing is printed and no message
        /// is shown.
        /// </summary>
        public static void PrintDocument(CYDETOR.Data.DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            try
            {
                if (UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_QT_DOC_REPORT_PRINT", true) == false) return;

                if ((SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) &&
                    (DocumentHelper.GetDocumentPrintCount(dbSetting, "QT", docKey) > 0) &&
                    (UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_QT_PRINTED_PRINT", Localizer.GetString(BaseStringId.FunctionName_Print)) == false)) return;
            

                QuotationListingReport quotationListingReport = QuotationListingReport.Create(dbSetting);
                object scalarValue = dbSetting.ExecuteScalar("SELECT DocNo FROM QT WHERE DocKey=?", docKey);

                if (scalarValue != null)
                {
                    // The print and export right names passed here are the document report ones.
                    // The report tool uses them for the actions offered on this report.
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(QuotationString.Quotation, scalarValue.ToString()), "INV_SALES_QT_DOC_REPORT_PRINT", "INV_SALES_QT_DOC_REPORT_EXPORT", "");

                    reportInfo.DocType = "QT";
                    reportInfo.DocKey = docKey;
                    // Naming QT as the print-count table lets the report tool record the print.
                    // That count is what later turns on the printed-document gates.
                    reportInfo.UpdatePrintCountTableName = "QT";

                    ReportTool.PrintReport("Quotation Document", quotationListingReport.GetReportDataSource(docKey), dbSetting, useDefaultReport, quotationListingReport.GetBasicReportOption(), reportInfo);
                }
            }
            catch (AppException appException)
            {
                AppMessage.ShowErrorMessage(appException.Message);
            }
        }

        /// <summary>
        /// Resolves the number first, then calls the key overload, which applies the print access
        /// checks.
        /// </summary>
        public static void PrintDocument(CYDETOR.Data.DBSetting dbSetting, string docNo, bool useDefaultReport)
        {
            try
            {
                object scalarValue = dbSetting.ExecuteScalar("SELECT DocKey FROM QT WHERE DocNo=?", docNo);

                if (scalarValue == null)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(QuotationStringId.ErrorMessage_UnableToPrintQuotation, docNo));
                    return;
                }

                long docKey = (long)scalarValue;

                PrintDocument(dbSetting, docKey, useDefaultReport);
            }
            catch (AppException appException)
            {
                AppMessage.ShowErrorMessage(appException.Message);
            }
        }

        /// <summary>
        /// Same flow as the static print, but gated by the preview right. It also attaches email
        /// and fax details for the document so the preview can send it.
        /// </summary>
        public static void PreviewDocument(CYDETOR.Data.DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            try
            {
                if (UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_QT_DOC_REPORT_PREVIEW", true) == false) return;

                if ((SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) &&
                    (DocumentHelper.GetDocumentPrintCount(dbSetting, "QT", docKey) > 0) &&
                    (UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_QT_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.FunctionName_PreView)) == false)) return;

                QuotationListingReport quotationListingReport = QuotationListingReport.Create(dbSetting);
                object scalarValue = dbSetting.ExecuteScalar("SELECT DocNo FROM QT WHERE DocKey=?", docKey);

                if (scalarValue != null)
                {
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(QuotationString.Quotation, scalarValue.ToString()), "INV_SALES_QT_DOC_REPORT_PRINT", "INV_SALES_QT_DOC_REPORT_EXPORT", "");

                    reportInfo.DocType = "QT";
                    reportInfo.DocKey = docKey;
                    reportInfo.UpdatePrintCountTableName = "QT";
                    reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(docKey, "QT", true, dbSetting);

                    ReportTool.PreviewReport("Quotation Document", quotationListingReport.GetReportDataSource(docKey), dbSetting, useDefaultReport, false, quotationListingReport.GetBasicReportOption(), reportInfo);
                }
            }
            catch (AppException appException)
            {
                AppMessage.ShowErrorMessage(appException.Message);
            }
        }

        /// <summary>
        /// Resolves the number first, then calls the key overload, which applies the preview access
        /// checks.
        /// </summary>
        public static void PreviewDocument(CYDETOR.Data.DBSetting dbSetting, string docNo, bool useDefaultReport)
        {
            try
            {
                object scalarValue = dbSetting.ExecuteScalar("SELECT DocKey FROM QT WHERE DocNo=?", docNo);

                if (scalarValue == null)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(QuotationStringId.ErrorMessage_UnableToPreviewQuotation, docNo));
                    return;
                }

                long docKey = (long)scalarValue;

                PreviewDocument(dbSetting, docKey, useDefaultReport);
            }
            catch (AppException appException)
            {
                AppMessage.ShowErrorMessage(appException.Message);
            }
        }
        #endregion

        /// <summary>
        /// Opens a document saved in the KIV folder, keyed by its temporary record key. No grid or
        /// access state of a listing window is involved.
        /// </summary>
        public static void EditTempDocument(CYDETOR.Data.DBSetting dbSetting, long docKey)
        {
            try
            {

                Quotation quotation = (Quotation)QuotationCommand.Create(dbSetting).LoadFromKIVFolder(docKey);
                if (quotation == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(QuotationStringId.ErrorMessage_RecordDoesNotExist));
                    return;
                }
                StartEntryForm(quotation);
            }
            catch (AppException appException)
            {
                AppMessage.ShowErrorMessage(appException.Message);

                // A stored document that no longer matches the expected structure cannot be
                // opened, so its temporary record is deleted after the error is shown.
                if (appException is InvalidDocStructureException)
                {
                    TempDocument.Delete(dbSetting, docKey);
                }
            }
        }





        #region Command Form

        /// <summary>
        /// Binds the controller to this form. Each event delegate names the private method that
        /// runs for that command, and each Set...Control call registers the control the controller
        /// watches.
        /// </summary>
        private void InitCommandFormController(DevExpress.XtraBars.BarManager mainMenu)
        {
            myCommandFormController = new CommandFormController(myDBSetting, this, mainMenu);
            myCommandFormController.NewDocumentEvent = new MethodInvoker(this.NewDocument);
            myCommandFormController.EditDocumentEvent = new MethodInvoker(this.EditDocument);
            myCommandFormController.ViewDocumentEvent = new MethodInvoker(this.ViewDocument);
            myCommandFormController.DeleteDocumentEvent = new MethodInvoker(this.DeleteDocument);
            myCommandFormController.PreviewWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(this.PreviewDocument);
            myCommandFormController.PrintWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(this.PrintDocument);
            myCommandFormController.FindEvent = new MethodInvoker(this.Find);
            myCommandFormController.GeneralPrintEvent = new MethodInvoker(this.GeneralPrint);
            myCommandFormController.RefreshGridEvent = new MethodInvoker(this.RefreshGrid);
            myCommandFormController.ShowAllRecordsEvent = new ShowAllRecordsDelegate(this.ShowAllRecords);

            myCommandFormController.SetNewControl(lblNew);
            myCommandFormController.SetFindControl(lblFind);
            myCommandFormController.SetPrintControl(lblPrint);
            myCommandFormController.SetShowAllControl(lblShowAll);

            // Registers the grid's view with the controller; the document actions read their
            // target from this grid's focused row.
            myCommandFormController.SetMainGridView(quotationGrid1.GridView);
            myCommandFormController.SetEditDocumentControl(sbtnEdit);
            myCommandFormController.SetViewDocumentControl(sbtnView);
            myCommandFormController.SetDeleteDocumentControl(sbtnDelete);
            myCommandFormController.SetPreviewWithDefaultReportControl(previewButton1);
            myCommandFormController.SetPrintWithDefaultReportControl(printButton1);
            myCommandFormController.SetRefreshGridControl(sbtnRefresh);

            CYDETOR.Controls.Utils.SetHottrackControls(lblNew, lblFind, lblPrint, lblShowAll);
        }

        /// <summary>
        /// Any AppException from AddNew is shown and leaves quotation null, so no entry form opens
        /// after a failure.
        /// </summary>
        private void NewDocument()
        {
            Quotation quotation;

            try
            {
                if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_NEW", this) == false) return;

                quotation = myQuotationCmd.AddNew();
            }
            catch (AppException appException)
            {
                AppMessage.ShowErrorMessage(this, appException.Message);
                quotation = null;
            }

            if (quotation != null)
                StartEntryForm(quotation);
        }

        private void Find()
        {
            // The find dialog shares this form's command object and is modal. The using block
            // disposes it once it closes.
            using (FormQuotationFind frmQuotationFind = new FormQuotationFind(myQuotationCmd))
            {
                frmQuotationFind.ShowDialog(this);
            }
        }

        /// <summary>
        /// The edit right is checked before the selection is read. The transferred-document rule is
        /// applied later in Edit, after the document is loaded.
        /// </summary>
        private void EditDocument()
        {
            try
            {
                if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_EDIT", this) == false) return;

                string docNo = "";

                long docKey = GetSelectedDocKey(ref docNo);

                if ((SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) &&
                    (DocumentHelper.GetDocumentPrintCount(myDBSetting, "QT", docKey) > 0) &&
                    (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.FunctionName_Edit)) == false)) return;
    
                // A key of -1 means GetSelectedDocKey found no usable row; it has already told the
                // user if nothing was focused.
                if (docKey > -1)
                    Edit(docKey);
            }
            catch (AppException appException)
            {
                AppMessage.ShowErrorMessage(appException.Message);
            }
        }

        private void ViewDocument()
        {
            try
            {
                // The view right is checked before the selection is read; the document itself is
                // loaded and opened by View.
                if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_VIEW", this) == false) return;

                string docNo = "";

                long docKey = GetSelectedDocKey(ref docNo);

                if (docKey > -1)
                    View(docKey);
            }
            catch (AppException appException)
            {
                AppMessage.ShowErrorMessage(appException.Message);
            }
        }

        private void DeleteDocument()
        {
            try
            {
                if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_DELETE", this) == false) return;
                // Called before the focused row is read, so the grid's pending state is pushed to
                // its view first.
                GridViewUtils.UpdateData(quotationGrid1.GridView);

                string docNo = "";

                long docKey = GetSelectedDocKey(ref docNo);

                if ((SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) &&
                    (DocumentHelper.GetDocumentPrintCount(myDBSetting, "QT", docKey) > 0) &&
                    (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.FunctionName_Delete)) == false)) return;
                
                if (docKey > -1)
                {
                    // The confirmation text names the document number, or the internal-key text
                    // when the DocNo column is not loaded.
                    if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(QuotationStringId.ConfirmMessage_DeleteQuotation, docNo)) == true)
                    {
                        if (Delete(docKey) == true)
                        {
                            // After a successful delete the local row is found by primary key and
                            // marked deleted, so the grid drops it without reloading from the
                            // database.
                            DataRow row = myCmdDataTable.Rows.Find(docKey);
                            if (row != null)
                                row.Delete();
                        }
                    }
                }
            }
            catch (AppException appException)
            {
                AppMessage.ShowErrorMessage(appException.Message);
            }
        }

        /// <summary>
        /// Reads the selection before the preview right is checked, so no access prompt appears
        /// when nothing is selected. The BeforePreviewDocument script can veto the preview. Its
        /// argument is kept in reportInfo.Tag so CheckBeforePrint and CheckBeforeExport can still
        /// enforce its AllowPrint and AllowExport flags later.
        /// </summary>
        private void PreviewDocument(bool defaultReport)
        {
            try
            {
                string docNo = "";
                long docKey = GetSelectedDocKey(ref docNo);

                if (docKey > -1)
                {
                    if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_DOC_REPORT_PREVIEW", this) == false) return;

                    if ((SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) &&
                        (DocumentHelper.GetDocumentPrintCount(myDBSetting, "QT", docKey) > 0) &&
                        (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.FunctionName_PreView)) == false)) return;

                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(QuotationString.Quotation, docNo), "INV_SALES_QT_DOC_REPORT_PRINT", "INV_SALES_QT_DOC_REPORT_EXPORT", "");

                    reportInfo.DocType = "QT";
                    reportInfo.DocKey = docKey;
                    reportInfo.UpdatePrintCountTableName = "QT";
                    reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(docKey, "QT", true, myDBSetting);
                    // These handlers run when the user prints or exports from inside the preview
                    // window. The gates are applied at that moment, not when the preview opened.
                    reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                    //Script - Before Preview Document
                    BeforePreviewDocumentEventArgs e = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });
                    reportInfo.Tag = e;
                    if (e.AllowPreview == true)
                    {
                        ReportTool.PreviewReport("Quotation Document", myQuotationListingReport.GetReportDataSource(docKey), myDBSetting, defaultReport, false, myQuotationListingReport.GetBasicReportOption(), reportInfo);
                    }
                }
            }
            catch (AppException appException)
            {
                AppMessage.ShowErrorMessage(appException.Message);
            }
        }
        /// <summary>
        /// Three vetoes in order: the preview script's AllowPrint flag, a fresh BeforePrintDocument
        /// script run, and the printed-document right. Tag must hold
        /// BeforePreviewDocumentEventArgs; PreviewDocument is the only method here that attaches
        /// this handler, and it sets Tag before showing the preview.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            //Allow From before preview
           if (((BeforePreviewDocumentEventArgs)(reportInfo.Tag)).AllowPrint == false)
                return false;

            if (RunBeforePrintScript(reportInfo) == false) return false;
            if ((SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) &&
                (DocumentHelper.GetDocumentPrintCount(myDBSetting, "QT", reportInfo.DocKey) > 0) &&
                (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.FunctionName_Print)) == false)) return false;

            return true;
        }
        /// <summary>
        /// Runs the BeforePrintDocument script with the document key and contact details, then
        /// returns the AllowPrint flag as the script leaves it.
        /// </summary>
        private bool RunBeforePrintScript(ReportInfo reportInfo)
        {
            BeforePrintDocumentEventArgs e = new BeforePrintDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
            myScriptObject.RunMethod("BeforePrintDocument", new Type[] { e.GetType() }, new object[] { e });
            return e.AllowPrint;
        }
        /// <summary>
        /// Export is checked against the preview script's AllowExport flag and the printed-document
        /// export right. No separate before-export script is run.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            //Allow From before preview
            if (((BeforePreviewDocumentEventArgs)(reportInfo.Tag)).AllowExport == false)
                return false; 
            
            if ((SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) &&
                (DocumentHelper.GetDocumentPrintCount(myDBSetting, "QT", reportInfo.DocKey) > 0) &&
                (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.FunctionName_Export)) == false)) return false;

            return true;
        }

        /// <summary>
        /// Direct printing with no preview, so no preview script runs and no Tag is set. The print
        /// script is called directly, and a false result cancels silently.
        /// </summary>
        private void PrintDocument(bool defaultReport)
        {
            try
            {
                string docNo = "";

                long docKey = GetSelectedDocKey(ref docNo);

                if (docKey > -1)
                {
                    if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_DOC_REPORT_PRINT", this) == false) return;

                    if ((SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) && 
                        (DocumentHelper.GetDocumentPrintCount(myDBSetting, "QT", docKey) > 0) && 
                        (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.FunctionName_Print)) == false)) return;

                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(QuotationString.Quotation, docNo), "INV_SALES_QT_DOC_REPORT_PRINT", "INV_SALES_QT_DOC_REPORT_EXPORT", "");

                    reportInfo.DocType = "QT";
                    reportInfo.DocKey = docKey;
                    reportInfo.UpdatePrintCountTableName = "QT";
                    //Script - Before Print Document
                    if (RunBeforePrintScript(reportInfo) == false) return;

                    ReportTool.PrintReport("Quotation Document", myQuotationListingReport.GetReportDataSource(docKey), myDBSetting, defaultReport, myQuotationListingReport.GetBasicReportOption(), reportInfo);

                }
            }
            catch (AppException appException)
            {
                AppMessage.ShowErrorMessage(appException.Message);
            }
        }

        /// <summary>
        /// Reloads with the current all-columns choice, so a grid that once asked for all columns
        /// keeps them.
        /// </summary>
        private void RefreshGrid()
        {
            SetupDataSource(myLoadAllColumns);
        }

        /// <summary>
        /// Offers fewer listing reports in the express edition, so the chosen index means different
        /// reports. For example, option 1 is the outstanding listing in the express edition but the
        /// detail listing otherwise. Any other returned value matches no branch and nothing is
        /// printed.
        /// </summary>
        private void GeneralPrint()
        {
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
            {
                int option = FormSelectListingReportType.SelectListingReportType(new string[] { Localizer.GetString(QuotationStringId.Code_Batch_PrintQuotationListing),
                Localizer.GetString(QuotationStringId.Code_PrintOutstandingQuotationListing)});

                if (option == 0)
                {
                    CommandCenter.PrintQTListing();
                    return;
                }
                if (option == 1)
                {
                    CommandCenter.PrintOutstandingQT();
                    return;
                }
            }
            else
            {
                int option = FormSelectListingReportType.SelectListingReportType(new string[] { Localizer.GetString(QuotationStringId.Code_Batch_PrintQuotationListing),
                Localizer.GetString(QuotationStringId.Code_PrintQuotationDetailListing),
                Localizer.GetString(QuotationStringId.Code_PrintOutstandingQuotationListing),
                Localizer.GetString(QuotationStringId.Code_PrintOutstandingQuotationDetailListing)});

                if (option == 0)
                {
                    CommandCenter.PrintQTListing();
                    return;
                }
                if (option == 1)
                {
                    CommandCenter.PrintQTDetailListing();
                    return;
                }
                if (option == 2)
                {
                    CommandCenter.PrintOutstandingQT();
                    return;
                }
                if (option == 3)
                {
                    CommandCenter.PrintOutstandingQTDetail();
                    return;
                }
            }
            
        }

        /// <summary>
        /// Loads data only the first time the grid is shown. Hiding and showing again reuses the
        /// existing table; RefreshGrid reloads it.
        /// </summary>
        private void ShowAllRecords(bool show)
        {
            panelGrid.Visible = show;
            if (panelGrid.Visible && myCmdDataTable == null)
                SetupDataSource(myLoadAllColumns);
        }

        /// <summary>
        /// The grid builds the SQL column list, a short one or all columns, and the command loads
        /// master rows with it. A month and year column is derived from DocDate for grouping before
        /// binding. The OnFormLoadData script runs after the try block, so it also runs when
        /// loading failed.
        /// </summary>
        private void SetupDataSource(bool isLoadAllColumn)
        {
            try
            {

                string loadInit = this.quotationGrid1.BuildSQLColumnList(isLoadAllColumn);
                myCmdDataTable = myQuotationCmd.LoadAllMasterData(loadInit, false);

                // Monthly Grouping Query
                CommonFunction.GenerateMonthYear(myCmdDataTable, "DocDate");

                quotationGrid1.DataSource = myCmdDataTable;
            }
            catch (AppException appException)
            {
                AppMessage.ShowErrorMessage(appException.Message);
            }

            FormLoadDataEventArgs e = new FormLoadDataEventArgs(this, myCmdDataTable);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Returns the focused row's DocKey and fills docNo for messages. A negative focused
        /// handle, which DevExpress uses for group rows or no focus, shows a message and returns
        /// -1. A null row returns -1 silently.
        /// </summary>
        private long GetSelectedDocKey(ref string docNo)
        {
            if (quotationGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow focusRow = quotationGrid1.GetFocusedDataRow();

                if (focusRow != null)
                {
                    if (focusRow.Table.Columns.Contains("DocNo"))
                    {
                        docNo = focusRow["DocNo"].ToString();
                    }
                    else
                    {
                        // When the DocNo column is not in the loaded set, a placeholder is built
                        // from the key. For example, DocKey 42 gives "(Internal DocKey=42)".
                        docNo = "(Internal DocKey=" + focusRow["DocKey"].ToString() + ")";
                    }
                    return CYDETOR.Data.Convert.ToInt64(focusRow["DocKey"]);
                }
                else
                    return -1;
            }
            else
            {
                AppMessage.ShowMessage(this, Localizer.GetString(QuotationStringId.ErrorMessage_RecordDoesNotSelected));

                return -1;
            }
        }

        /// <summary>
        /// Patches the bound table from a changed quotation's dataset; only the first Master row is
        /// read. Rows.Find needs a primary key, so a table without one, or no table yet, is left
        /// alone.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable schemaTable = (DataTable)quotationGrid1.DataSource;

            if (schemaTable == null || schemaTable.PrimaryKey.Length == 0)
                return;

            DataTable masterTable = ds.Tables["Master"];
            long docKey = CYDETOR.Data.Convert.ToInt64(masterTable.Rows[0]["DocKey"]);
            DataRow row = (DataRow)schemaTable.Rows.Find(docKey);

            // For AddNew, each grid column with a same-named column in Master takes its value;
            // Master columns the grid lacks are ignored. For example, a change to DocNo updates an
            // existing row, while an unseen key adds a new one.
            if (action == AsyncDataSetUpdateAction.AddNew)
            {
                if (row == null)
                    row = schemaTable.NewRow();

                foreach (DataColumn column in row.Table.Columns)
                {
                    int index = masterTable.Columns.IndexOf(column.ColumnName);

                    if (index >= 0)
                        row[column] = masterTable.Rows[0][index];
                }
                row.EndEdit();

                // A row made by NewRow is still detached and must be added. A row found by Find is
                // already in the table and is only updated.
                if (row.RowState == DataRowState.Detached)
                    schemaTable.Rows.Add(row);

                // Scans visible rows in grid order to focus the updated document. Rows hidden by
                // grouping or filtering are not visible rows, so focus may not move.
                for (int i = 0; i < quotationGrid1.GridView.RowCount; i++)
                {
                    DataRow foundRow = quotationGrid1.GridView.GetDataRow(i);

                    if (foundRow != null && CYDETOR.Data.Convert.ToInt64(foundRow["DocKey"]) == docKey)
                    {
                        quotationGrid1.GridView.FocusedRowHandle = i;
                        break;
                    }
                }

                return;
            }

            // Any other action removes the row if present. AcceptChanges then commits every
            // pending change in the table, so deleted rows are dropped rather than left marked.
            if (row != null)
                row.Delete();

            schemaTable.AcceptChanges();
        }

        #endregion

        /// <summary>
        /// Design menu items need the TOOLS_RPT_SHOW right, and the two detail reports are also
        /// hidden in the express edition. For example, with the right granted in the express
        /// edition, the document, listing and outstanding designers show and both detail designers
        /// are hidden.
        /// </summary>
        public virtual void RefreshDesignReport()
        {

            var visable = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            var depLicenseVisable = visable && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has;
            bbiDesignDocStyle.Visibility = visable.ToBarItemVisibility();
            bbiDesignList.Visibility = visable.ToBarItemVisibility();
            bbiDesignDetailList.Visibility = depLicenseVisable.ToBarItemVisibility();
            bbiDesignOutstandingList.Visibility = visable.ToBarItemVisibility();
            bbiDesignDetailOutstanding.Visibility = depLicenseVisable .ToBarItemVisibility();
        }

        /// <summary>
        /// The flag stays set for the life of the form, so later refreshes also load every column.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            //Reload grid
            SetupDataSource(true);
        }

        #region Design Document Report
        /// <summary>
        /// Each designer opens the named report type for this connection. The names must match the
        /// types used by the print and listing calls.
        /// </summary>
        private void DesignDocumentStyleReport()
        {
            ReportTool.DesignReport("Quotation Document", myDBSetting);
        }
        private void DesignDocumentListingStyleReport()
        {
            ReportTool.DesignReport("Quotation Listing", myDBSetting);
        }
        private void DesignOutStandingDocumentListingStyleReport()
        {
            ReportTool.DesignReport("Outstanding Quotation", myDBSetting);
        }
        private void DesignOutStandingDocumentDetailListingStyleReport()
        {
            ReportTool.DesignReport("Detail Outstanding Quotation", myDBSetting);
        }
        private void DesignDetailListingReport()
        {
            ReportTool.DesignReport("Quotation Detail Listing", myDBSetting);
        }
        /// <summary>
        /// The report option is saved after the dialog closes, whatever button the user used.
        /// </summary>
        private void ReportOption()
        {
            FormBasicReportOption.ShowReportOption(myQuotationCmd.ReportOption);
            myQuotationCmd.SaveReportOption();
        }
        #endregion

        #region Command
        /// <summary>
        /// The edit right and printed-document gate are already checked by EditDocument. This
        /// method loads the document and applies only the transferred-document rule, as the static
        /// EditDocument does.
        /// </summary>
        private void Edit(long dockey)
        {
            try
            {
                Quotation quotation = null;
                quotation = myQuotationCmd.Edit(dockey);

                if (quotation == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(QuotationStringId.ErrorMessage_RecordDoesNotExist));
                    return;
                }

                if (quotation.ToDocType.ToString().Length > 0)
                {
                    if (SystemOptionPolicy.GetOrCreate(myDBSetting).QuotationSystemOptionPolicy.UseCanEditTransferredDocumentsInOption == true)
                    {
                        if (SystemOptionPolicy.GetOrCreate(myDBSetting).QuotationSystemOptionPolicy.CanEditTransferredDocuments == false)
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.SystemOption_DoNotAllowEditTransferredDocument));
                            return;
                        }
                    }
                    else if(myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_EDIT_TRANSFERRED_ITEMS",Localizer.GetString(BaseStringId.SystemOption_DoNotAllowEditTransferredDocument))==false)
                    {
                        return;
                    }
                }

                StartEntryForm(quotation);
            }
            catch (AppException appException)
            {
                AppMessage.ShowErrorMessage(this, appException.Message);
            }
        }

        /// <summary>
        /// Opens the document read through View in the same entry form type used for editing.
        /// </summary>
        private void View(long dockey)
        {
            try
            {
                Quotation quotation = null;
                quotation = myQuotationCmd.View(dockey);

                if (quotation == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(QuotationStringId.ErrorMessage_RecordDoesNotExist));
                    return;
                }

                StartEntryForm(quotation);
            }
            catch (AppException appException)
            {
                AppMessage.ShowErrorMessage(this, appException.Message);
            }
        }

        /// <summary>
        /// Approves each key in turn. A load failure or a database error on one document is shown
        /// and the loop moves to the next key. The closing message always reports dockeys.Length,
        /// the number of keys requested; for example, 3 keys gives 3.
        /// </summary>
        private void Approve(long[] dockeys)
        {
            try
            {
                foreach (long dockey in dockeys)
                {
                    Quotation quotation = null;
                    try
                    {
                        quotation = myQuotationCmd.Edit(dockey);

                        if (quotation == null)
                        {
                            AppMessage.ShowMessage(this, Localizer.GetString(QuotationStringId.ErrorMessage_RecordDoesNotExist));
                        }
                    }
                    catch (AppException appException)
                    {
                        AppMessage.ShowErrorMessage(this, appException.Message);
                        quotation = null;
                    }
                    if (quotation != null)
                    {
                        try
                        {
                            quotation.Approve(myUserAuthentication.LoginUserID);
                        }
                        catch (DBConcurrencyException)
                        {
                            AppMessage.ShowErrorMessage(this, Localizer.GetString(QuotationStringId.ErrorMessage_OperationAborted));
                        }
                        catch (System.Data.SqlClient.SqlException sqlException)
                        {
                            AppMessage.ShowErrorMessage(this, sqlException.Message);
                        }
                    }
                }
            }
            catch
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(QuotationStringId.ErrorMessage_ErrorOccured));
            }
            AppMessage.ShowMessage(this, Localizer.GetString(QuotationStringId.ShowMessage_ApprovedSuccessfully, new object[] { dockeys.Length.ToString() }));
        }

        /// <summary>
        /// Returns true only when the command's Delete returns without throwing. AppException and
        /// concurrency failures are shown here, and other exception types go up to the caller.
        /// </summary>
        private bool Delete(long docKey)
        {
            bool Success = false;

            try
            {
                myQuotationCmd.Delete(docKey);

                AppMessage.ShowMessage(this, Localizer.GetString(QuotationStringId.ShowMessage_DeletedSuccessfully));
                Success = true;
            }
            catch (AppException appException)
            {
                AppMessage.ShowErrorMessage(this, appException.Message);
            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(QuotationStringId.ErrorMessage_OperationAborted));
            }

            return Success;
        }
        #endregion
        
        private void FormQuotationCmd_Load(object sender, EventArgs e)
        {
            // The load settings are stored per user under "QTLoadDataOption.Setting", the same key
            // the load-option dialog uses. A missing setting gives defaults.
            myQuotationCmd.CmdFormStartupSetting = (CmdFormStartupSetting)PersistenceUtil.LoadUserSetting(string.Format("{0}LoadDataOption.Setting", "QT"));
            if (myQuotationCmd.CmdFormStartupSetting == null)
            {
                myQuotationCmd.CmdFormStartupSetting = new CmdFormStartupSetting();
            }
            bool toCreateEmpty = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.CommandFormStartupID.QuotationCommandFormStartupID());
            // Assigning Checked can raise CheckedChanged, which writes the same value back to the
            // registry.
            chkEdtShowAtStartup.Checked = toCreateEmpty;
            
            //Call Initialize function before create data table
            this.FormInitialize();

            // Runs after the initialize script so scripts can change the grid before any data is
            // loaded. The controller decides from the flag whether the list is shown at startup.
            myCommandFormController.ShowAll(toCreateEmpty);

            // Stopped last, so the logged time includes the startup data load.
            myProfiler.Stop(Localizer.GetString(QuotationStringId.Code_OpenMainListingWindow));
        }

        /// <summary>
        /// Lets the OnFormInitialize script adjust the form before any data is loaded.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            // Persists the checkbox to the database registry, so it applies the next time this
            // form opens against the same database.
            DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
            RegistryID.CommandFormStartupID.QuotationCommandFormStartupID setTreeFlow = new RegistryID.CommandFormStartupID.QuotationCommandFormStartupID();
            setTreeFlow.NewValue = chkEdtShowAtStartup.Checked;
            dbRegistry.SetValue(setTreeFlow);
        }

        private void bbiDocStyle_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DesignDocumentStyleReport();
        }

        private void bbiDesignList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DesignDocumentListingStyleReport();
        }

        private void bbiDesignDetailList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DesignDetailListingReport();
        }

        private void bbiDesignOutstandingList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DesignOutStandingDocumentListingStyleReport();
        }

        private void bbiDesignDetailOustanding_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DesignOutStandingDocumentDetailListingStyleReport();
        }
        private void bbiReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReportOption();
        }


        /// <summary>
        /// The grid is detached before the table is cleared and disposed, so it never draws a
        /// disposed source. The update delegate is removed so saves elsewhere stop reaching this
        /// closed form. The closing script runs last and sees a null command and no table.
        /// </summary>
        private void FormQuotationCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (myCmdDataTable != null)
            {
                this.quotationGrid1.DataSource = null;
                myCmdDataTable.Clear();
                myCmdDataTable.Dispose();
                myCmdDataTable = null;
            }

            myQuotationCmd = null;

            //Remove Remote Data Event
            if (myUpdateDataSetDelegate != null)
            {
                QuotationCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }

            if (myCommandFormController != null)
            {
                myCommandFormController.Cleanup();
                myCommandFormController = null;
            }

            //ScriptObject
            FormClosedEventArgs r = new FormClosedEventArgs(this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { r.GetType() }, new object[] { r });
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Uses the same settings key as Load. The dialog is modal, and only OK replaces the
            // startup setting and reloads with the current column choice.
            string keyName = string.Format("{0}LoadDataOption.Setting", "QT");
            using (CYDETOR.TelroNex.Invoicing.FormLoadDataOption frm = new FormLoadDataOption(keyName))
            {
                frm.ShowDialog();
                if (frm.DialogResult == DialogResult.OK)
                {
                    myQuotationCmd.CmdFormStartupSetting = frm.CmdFormStartupSetting;
                    SetupDataSource(myLoadAllColumns);
                }
            }
        }

        private void quotationGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            // Draws the group panel text for QT documents with the shared helper.
            GridViewHelper.DrawGroupPanelCommandFormString(sender, e, true, "QT", myDBSetting);
        }

        private void barBtnDocStyleReportControl_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the document report control settings for QT as a modal dialog and disposes it
            // once it closes.
            using (FormDocumentReportControlSetting factorm = new FormDocumentReportControlSetting(myDBSetting, "QT"))
            {
                factorm.ShowDialog();
            }
        }
    }
}
