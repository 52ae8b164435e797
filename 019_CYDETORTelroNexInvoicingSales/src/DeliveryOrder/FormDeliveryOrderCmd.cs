/*
 * Runs the delivery order list window and the static entry points that other code uses to create,
 * open, edit, print or preview a delivery order by key or by document number. Every command first
 * checks a named access right. When the printed-document policy is on and the document has a print
 * count above zero, it also checks a second "PRINTED" right. The constructor wires the command
 * object, the listing report, the script object and the controller, and it registers UpdateDataSet
 * so that dataset updates reach the grid. Load then reads the startup options, runs the
 * OnFormInitialize script and asks the controller to show records. Grid rows are loaded on demand
 * into myCmdDataTable by SetupDataSource. FormClosed unregisters the update delegate, releases the
 * table and controller, and runs the OnFormClosed script.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.RegistryID.CommandFormStartupID;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;

using CYDETOR.Localization;

#endregion Using Directives

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    /// <summary>
    /// Designer-built XtraForm. InitializeComponent creates the controls below, and
    /// InitCommandFormController then hands most of them to CommandFormController, which attaches
    /// the new, find, print, edit, view, delete, refresh and show-all behavior to them.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormDeliveryOrderCmd : DevExpress.XtraEditors.XtraForm
    {
        #region Controls

        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        /// <summary>
        /// Grid bound to myCmdDataTable. Its GridView supplies the focused row for every
        /// selection-based command and is given to the controller as the main view.
        /// </summary>
        private DeliveryOrderGrid deliveryOrderGrid1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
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
        /// Each change to its check state is written to DBRegistry under
        /// DeliveryOrderCommandFormStartupID, and Load reads that value back on the next open.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkEdtShowAtStartup;
        private DevExpress.XtraEditors.HyperLinkEdit lblFind;
        private DevExpress.XtraEditors.HyperLinkEdit lblNew;
        private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
        private DevExpress.XtraEditors.PanelControl panelCmd;
        /// <summary>
        /// ShowAllRecords shows and hides this panel, and the first time it becomes visible the
        /// grid data is loaded.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraEditors.SimpleButton simpleButtonEdit;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRefresh;
        private DevExpress.XtraEditors.SimpleButton simpleButtonView;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Handed to the controller as the show-all control, which ends up calling ShowAllRecords.
        /// </summary>
        private System.Windows.Forms.Label labelShowGrid;
        /// <summary>
        /// Opens the document report control settings dialog for document type "DO".
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barBtnDocStyleReportControl;

        #endregion Controls

        #region Private Members

        /// <summary>
        /// Passed to every helper, policy and report call. It is also the key under which
        /// UpdateDataSet is added to and removed from DeliveryOrderCommand.DataSetUpdate, so it
        /// must not change between the constructor and FormClosed.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Command object shared by the instance commands, the find dialog and the script event
        /// args. FormClosed sets it to null, so FormEventArgs.Command returns null from then on.
        /// </summary>
        private DeliveryOrderCommand myDeliveryOrderCmd;
        /// <summary>
        /// Supplies report data and basic report options for printing and previewing the focused
        /// document.
        /// </summary>
        private DeliveryOrderListingReport myDeliveryOrderListingReport;
        /// <summary>
        /// Stays null until the first SetupDataSource. ShowAllRecords uses that null to decide
        /// whether a first load is needed, DeleteDocument removes rows from it by DocKey, and
        /// FormClosed clears, disposes and resets it.
        /// </summary>
        private DataTable myCmdDataTable;
        private CommandFormController myCommandFormController;
        /// <summary>
        /// Starts false and becomes true once the grid raises ReloadAllColumnsEvent. Nothing resets
        /// it, so every later refresh or reload keeps loading all columns.
        /// </summary>
        private bool myLoadAllColumns = false;
        /// <summary>
        /// Holds the exact delegate instance added to DeliveryOrderCommand.DataSetUpdate, so that
        /// FormClosed can remove that same instance.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate = null;
        /// <summary>
        /// Started at the top of the constructor and stopped at the end of Load, so the logged time
        /// covers control creation, wiring and the startup data load.
        /// </summary>
        private Profiler myProfiler;
        /// <summary>
        /// Script object created under the name "DeliveryOrderCommandForm". The form calls its
        /// OnFormInitialize, OnFormLoadData, BeforePreviewDocument and OnFormClosed methods.
        /// </summary>
        private ScriptObject myScriptObject;

        protected TelroNex.Authentication.UserAuthentication myUserAuthentication;

        #endregion Private Members

        #region Dispose

        /// <summary>
        /// Disposes only the designer component container. The data table, the update registration
        /// and the controller are released in FormClosed instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDeliveryOrderCmd));
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.deliveryOrderGrid1 = new CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder.DeliveryOrderGrid();
            this.chkEdtShowAtStartup = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonEdit = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonView = new DevExpress.XtraEditors.SimpleButton();
            this.panelCmd = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
            this.labelShowGrid = new System.Windows.Forms.Label();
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
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).BeginInit();
            this.panelCmd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelGrid
            // 
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.printButton1);
            this.panelGrid.Controls.Add(this.previewButton1);
            this.panelGrid.Controls.Add(this.deliveryOrderGrid1);
            this.panelGrid.Controls.Add(this.chkEdtShowAtStartup);
            this.panelGrid.Controls.Add(this.simpleButtonEdit);
            this.panelGrid.Controls.Add(this.simpleButtonDelete);
            this.panelGrid.Controls.Add(this.simpleButtonRefresh);
            this.panelGrid.Controls.Add(this.simpleButtonView);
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
            // deliveryOrderGrid1
            // 
            resources.ApplyResources(this.deliveryOrderGrid1, "deliveryOrderGrid1");
            this.deliveryOrderGrid1.AllowDrop = true;
            this.deliveryOrderGrid1.Name = "deliveryOrderGrid1";
            this.deliveryOrderGrid1.ShowTickColumn = true;
            this.deliveryOrderGrid1.TickColumnFieldName = "";
            this.deliveryOrderGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.deliveryOrderGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.deliveryOrderGrid1_DrawGroupPanelEvent);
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
            // simpleButtonEdit
            // 
            resources.ApplyResources(this.simpleButtonEdit, "simpleButtonEdit");
            this.simpleButtonEdit.Name = "simpleButtonEdit";
            // 
            // simpleButtonDelete
            // 
            resources.ApplyResources(this.simpleButtonDelete, "simpleButtonDelete");
            this.simpleButtonDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("simpleButtonDelete.Appearance.ForeColor")));
            this.simpleButtonDelete.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("simpleButtonDelete.Appearance.GradientMode")));
            this.simpleButtonDelete.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonDelete.Appearance.Image")));
            this.simpleButtonDelete.Appearance.Options.UseForeColor = true;
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            // 
            // simpleButtonRefresh
            // 
            resources.ApplyResources(this.simpleButtonRefresh, "simpleButtonRefresh");
            this.simpleButtonRefresh.Name = "simpleButtonRefresh";
            // 
            // simpleButtonView
            // 
            resources.ApplyResources(this.simpleButtonView, "simpleButtonView");
            this.simpleButtonView.Name = "simpleButtonView";
            // 
            // panelCmd
            // 
            resources.ApplyResources(this.panelCmd, "panelCmd");
            this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCmd.Controls.Add(this.label1);
            this.panelCmd.Controls.Add(this.lblFind);
            this.panelCmd.Controls.Add(this.lblPrint);
            this.panelCmd.Controls.Add(this.lblNew);
            this.panelCmd.Controls.Add(this.labelShowGrid);
            this.panelCmd.Name = "panelCmd";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(115)))), ((int)(((byte)(250)))));
            this.label1.Name = "label1";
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
            // labelShowGrid
            // 
            resources.ApplyResources(this.labelShowGrid, "labelShowGrid");
            this.labelShowGrid.BackColor = System.Drawing.Color.Transparent;
            this.labelShowGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelShowGrid.ForeColor = System.Drawing.Color.Black;
            this.labelShowGrid.Name = "labelShowGrid";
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
            this.barButtonItem1,
            this.barSubItem1,
            this.bbiDesignDocStyle,
            this.bbiDesignList,
            this.bbiDesignDetailList,
            this.bbiDesignOutstandingList,
            this.bbiDesignDetailOutstanding,
            this.bbiReportOption,
            this.barSubItem2,
            this.barButtonItem2,
            this.barBtnDocStyleReportControl});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 11;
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
            this.barSubItem1.Id = 1;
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
            this.bbiDesignDocStyle.Id = 2;
            this.bbiDesignDocStyle.Name = "bbiDesignDocStyle";
            this.bbiDesignDocStyle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignDocStyle_ItemClick);
            // 
            // bbiDesignList
            // 
            resources.ApplyResources(this.bbiDesignList, "bbiDesignList");
            this.bbiDesignList.Id = 3;
            this.bbiDesignList.Name = "bbiDesignList";
            this.bbiDesignList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignList_ItemClick);
            // 
            // bbiDesignDetailList
            // 
            resources.ApplyResources(this.bbiDesignDetailList, "bbiDesignDetailList");
            this.bbiDesignDetailList.Id = 4;
            this.bbiDesignDetailList.Name = "bbiDesignDetailList";
            this.bbiDesignDetailList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignDetailList_ItemClick);
            // 
            // bbiDesignOutstandingList
            // 
            resources.ApplyResources(this.bbiDesignOutstandingList, "bbiDesignOutstandingList");
            this.bbiDesignOutstandingList.Id = 5;
            this.bbiDesignOutstandingList.Name = "bbiDesignOutstandingList";
            this.bbiDesignOutstandingList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignOutstandingList_ItemClick);
            // 
            // bbiDesignDetailOutstanding
            // 
            resources.ApplyResources(this.bbiDesignDetailOutstanding, "bbiDesignDetailOutstanding");
            this.bbiDesignDetailOutstanding.Id = 6;
            this.bbiDesignDetailOutstanding.Name = "bbiDesignDetailOutstanding";
            this.bbiDesignDetailOutstanding.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignDetailOutstanding_ItemClick);
            // 
            // bbiReportOption
            // 
            resources.ApplyResources(this.bbiReportOption, "bbiReportOption");
            this.bbiReportOption.Id = 7;
            this.bbiReportOption.Name = "bbiReportOption";
            this.bbiReportOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiReportOption_ItemClick);
            // 
            // barBtnDocStyleReportControl
            // 
            resources.ApplyResources(this.barBtnDocStyleReportControl, "barBtnDocStyleReportControl");
            this.barBtnDocStyleReportControl.Id = 10;
            this.barBtnDocStyleReportControl.Name = "barBtnDocStyleReportControl";
            this.barBtnDocStyleReportControl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDocStyleReportControl_ItemClick);
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 8;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2)});
            this.barSubItem2.MergeOrder = 1;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 9;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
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
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // panelHeader1
            // 
            this.panelHeader1.HelpTopicId = "Cash_Sale.htm";
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormDeliveryOrderCmd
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
            this.Name = "FormDeliveryOrderCmd";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDeliveryOrderCmd_FormClosed);
            this.Load += new System.EventHandler(this.FormDeliveryOrderCmd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).EndInit();
            this.panelCmd.ResumeLayout(false);
            this.panelCmd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code

        #region Constructors

        /// <summary>
        /// The order of steps matters here. The profiler starts first so that it times everything,
        /// and InitializeComponent must run before any line that touches a control. myDBSetting and
        /// myUserAuthentication must be assigned before InitCommandFormController and
        /// RefreshDesignReport, because both read them.
        /// </summary>
        public FormDeliveryOrderCmd(DBSetting dbSetting)
        {
            // The profiler log path comes from the general settings for this database.
            myProfiler = new Profiler("Delivery Order", TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).GetProfilerLogPath());
            myProfiler.Start(); 

            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            // Runs before myDBSetting and the other private fields are assigned, so those are
            // still null at this point.
            this.AfterInitializeComponent();

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "DeliveryOrderCommandForm");
            myDeliveryOrderCmd = DeliveryOrderCommand.Create(dbSetting);
            myDeliveryOrderListingReport = DeliveryOrderListingReport.Create(dbSetting);
            // The delegate is kept in a field in the same statement that registers it, so
            // FormClosed can unregister exactly this instance.
            DeliveryOrderCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));

            // Switches off the tick column that the designer turned on, before the grid is
            // initialized with the database setting.
            deliveryOrderGrid1.ShowTickColumn = false;
            deliveryOrderGrid1.Initialize(dbSetting);

            // The same report name is used in the ReportTool print and preview calls further down,
            // so both buttons and those calls target the same report design.
            printButton1.ReportType = "Delivery Order Document";
            printButton1.SetDBSetting(myDBSetting);
            previewButton1.ReportType = "Delivery Order Document";
            previewButton1.SetDBSetting(myDBSetting);

            // barManager1 is passed in so the controller can work with the menu bar built by the
            // designer.
            InitCommandFormController(this.barManager1);
            // Sets the designer menu visibility once now. The same method is then registered as
            // the access-right listener, with this form as owner, so it can run again later.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Delivery_Order.htm");

            // Writes an activity entry of type "DO" with both keys 0, carrying a localized text
            // that includes the logged-in user ID.
            Activity.Log(myDBSetting, "DO", 0L, 0L, Localizer.GetString(DeliveryOrderString.OpenedDeliveryOrderListWindow, myUserAuthentication.LoginUserID), "");
        }

        #endregion Constructors

        #region Start Entry Form

        /// <summary>
        /// Shows FormDeliveryOrderEntry through a ThreadForm, giving the type's assembly-qualified
        /// name, a one-element constructor signature built from the order's runtime type, and the
        /// order as the argument. GetType is called on the argument, so callers must pass a
        /// non-null order.
        /// </summary>
        public static void StartEntryForm(DeliveryOrder deliveryOrder)
        {
            ThreadForm frm = new ThreadForm(typeof(FormDeliveryOrderEntry).AssemblyQualifiedName, new Type[] { deliveryOrder.GetType() }, new object[] { deliveryOrder  });
            frm.Show();
        }

        #endregion Start Entry Form

        #region Public Static Methods

        /// <summary>
        /// Static entry point that works without an open list window. It creates a fresh
        /// DeliveryOrderCommand for each call instead of using an instance field.
        /// </summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_DO_NEW", true)) { return; }

            try
            {
                StartEntryForm(DeliveryOrderCommand.Create(dbSetting).AddNew());
            }
            catch (AppException exp)
            {
                // Only AppException is caught and shown. Any other exception thrown while creating
                // or opening the document goes up to the caller.
                AppMessage.ShowErrorMessage(exp.Message);
            }
        }

        /// <summary>
        /// Checks the view right, loads the document by key, and opens the entry form only when the
        /// load returned a document.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_DO_VIEW", true)) { return; }

            try
            {
                DeliveryOrder deliveryOrder = DeliveryOrderCommand.Create(dbSetting).View(docKey);
                if (deliveryOrder == null)
                {
                    // A null result from View is treated as a missing record and shown as a
                    // message rather than an error.
                    AppMessage.ShowMessage(Localizer.GetString(DeliveryOrderStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(deliveryOrder);
                }
            }
            catch (AppException exp)
            {
                AppMessage.ShowErrorMessage(exp.Message);
            }
        }

        /// <summary>
        /// Resolves the document number to a DocKey with a parameterized query and then delegates
        /// to the key overload. A null scalar means no row matched, and the number is shown in the
        /// error text.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, string docNo)
        {
            object dockey = dbSetting.ExecuteScalar("SELECT DocKey FROM DO WHERE DocNo=?", new Object[] { docNo});
            if (dockey == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(DeliveryOrderStringId.ErrorMessage_UnableToViewDO, docNo));
                return;
            }

            // The unboxing cast requires the scalar to be a boxed Int64.
            long docKey = (long)dockey;
            ViewDocument(dbSetting, docKey);
        }

        /// <summary>
        /// Checks run in this order: the edit right, then the printed-document right if the policy
        /// is on and the print count is above 0, then the load, then the transferred-document rule.
        /// Only after all of them pass is the entry form opened. For example, with the policy on
        /// and a print count of 2, the user needs both INV_SALES_DO_EDIT and
        /// INV_SALES_DO_PRINTED_EDIT.
        /// </summary>
        public static void EditDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_DO_EDIT", true)) { return; }

            try
            {
                if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(dbSetting, "DO", docKey) > 0)
                    {
                        if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_DO_PRINTED_EDIT", Localizer.GetString(TelroNex.BaseStringId.PrintedRecordPrintAccessRightDescription))) { return; }
                    }
                }

                DeliveryOrder deliveryOrder = DeliveryOrderCommand.Create(dbSetting).Edit(docKey);

                if (deliveryOrder == null)
                {
                    AppMessage.ShowMessage(Localizer.GetString(DeliveryOrderStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    if (deliveryOrder.ToDocType.ToString().Length > 0)
                    {
                        // When the policy says to use the option, the CanEditTransferredDocuments
                        // option alone decides and no access right can override it. Otherwise the
                        // INV_SALES_DO_EDIT_TRANSFERRED_ITEMS right decides.
                        if (SystemOptionPolicy.GetOrCreate(dbSetting).DeliveryOrderSystemOptionPolicy.UseCanEditTransferredDocumentsInOption)
                        {
                            if (!SystemOptionPolicy.GetOrCreate(dbSetting).DeliveryOrderSystemOptionPolicy.CanEditTransferredDocuments)
                            {
                                AppMessage.ShowErrorMessage(Localizer.GetString(TelroNex.BaseStringId.NotAllowEditOrDeleteDocumentErrorMessage));
                                return;
                            }
                        }
                        else
                        {
                            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_DO_EDIT_TRANSFERRED_ITEMS", Localizer.GetString(TelroNex.BaseStringId.NotAllowEditOrDeleteDocumentErrorMessage))) { return; }
                        }
                    }

                    StartEntryForm(deliveryOrder);
                }
            }
            catch (AppException exp)
            {
                AppMessage.ShowErrorMessage(exp.Message);
            }		
        }

        /// <summary>
        /// Same lookup pattern as the document-number overload of ViewDocument, with the "unable to
        /// edit" message when no DocKey is found.
        /// </summary>
        public static void EditDocument(DBSetting dbSetting, string docNo)
        {
            object dockey = dbSetting.ExecuteScalar("SELECT DocKey FROM DO WHERE DocNo=?", new Object[] { docNo });
            if (dockey == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(DeliveryOrderStringId.ErrorMessage_UnableToEditDO, docNo));
                return;
            }

            long docKey = (long)dockey;
            EditDocument(dbSetting, docKey);
        }

        /// <summary>
        /// The access checks run outside the try block, so only report creation, the number lookup
        /// and printing are covered by the AppException handler.
        /// </summary>
        public static void PrintDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_DO_DOC_REPORT_PRINT", true)) { return; }

            if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(dbSetting, "DO", docKey) > 0)
                {
                    if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_DO_PRINTED_PRINT", Localizer.GetString(TelroNex.BaseStringId.PrintedRecordPrintToPrinterAccessRightDescription))) { return; }
                }
            }

            try
            {
                DeliveryOrderListingReport rpt = DeliveryOrderListingReport.Create(dbSetting);

                // The document number is needed for the report title. If no row has this key,
                // nothing is printed and no message is shown.
                object docNo = dbSetting.ExecuteScalar("SELECT DocNo FROM DO WHERE DocKey=?", new Object[] { docKey });
                if (docNo != null)
                {
                    // The title is built from the localized delivery order text and the document
                    // number. The print and export right names are passed as well. DocType, DocKey
                    // and UpdatePrintCountTableName all identify the same "DO" document to the
                    // report tool.
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(DeliveryOrderString.DeliveryOrder, docNo.ToString()), "INV_SALES_DO_DOC_REPORT_PRINT", "INV_SALES_DO_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "DO";
                    reportInfo.DocKey = docKey;
                    reportInfo.UpdatePrintCountTableName = "DO";
                    ReportTool.PrintReport("Delivery Order Document", rpt.GetReportDataSource(docKey), dbSetting, useDefaultReport, rpt.GetBasicReportOption(), reportInfo);
                }
            }
            catch (AppException exp)
            {
                AppMessage.ShowErrorMessage(exp.Message);
            }		
        }

        /// <summary>
        /// Resolves the number to a DocKey and hands the useDefaultReport choice through unchanged.
        /// </summary>
        public static void PrintDocument(DBSetting dbSetting, string docNo, bool useDefaultReport)
        {
            object dockey = dbSetting.ExecuteScalar("SELECT DocKey FROM DO WHERE DocNo=?", new Object[] { docNo });
            if (dockey == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(DeliveryOrderStringId.ErrorMessage_UnableToPrintDO, docNo ));
                return;
            }

            long docKey = (long)dockey;
            PrintDocument(dbSetting, docKey, useDefaultReport);
        }

        /// <summary>
        /// Follows the same checks and lookup as the static PrintDocument, but adds email and fax
        /// information for the document and opens a preview. Unlike the instance preview, it runs
        /// no script hook and attaches no print or export check handlers.
        /// </summary>
        public static void PreviewDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_DO_DOC_REPORT_PREVIEW", true)) { return; }

            if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(dbSetting, "DO", docKey) > 0)
                {
                    if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_DO_PRINTED_PREVIEW", Localizer.GetString(TelroNex.BaseStringId.PrintedRecordPreviewAccessRightDescription))) { return; }
                }
            }

            try
            {
                DeliveryOrderListingReport rpt = DeliveryOrderListingReport.Create(dbSetting);

                object docNo = dbSetting.ExecuteScalar("SELECT DocNo FROM DO WHERE DocKey=?", new Object[] { docKey });
                if (docNo != null)
                {
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(DeliveryOrderString.DeliveryOrder, docNo.ToString()), "INV_SALES_DO_DOC_REPORT_PRINT", "INV_SALES_DO_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "DO";
                    reportInfo.DocKey = docKey;
                    reportInfo.UpdatePrintCountTableName = "DO";
                    reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(docKey, "DO", true, dbSetting);
                    ReportTool.PreviewReport("Delivery Order Document", rpt.GetReportDataSource(docKey), dbSetting, useDefaultReport, false, rpt.GetBasicReportOption(), reportInfo);
                }
            }
            catch (AppException exp)
            {
                AppMessage.ShowErrorMessage(exp.Message);
            }		
        }

        /// <summary>
        /// Same lookup-and-delegate pattern, with the "unable to preview" message when the number
        /// is not found.
        /// </summary>
        public static void PreviewDocument(DBSetting dbSetting, string docNo, bool useDefaultReport)
        {
            object dockey = dbSetting.ExecuteScalar("SELECT DocKey FROM DO WHERE DocNo=?", new Object[] { docNo });
            if (dockey == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(DeliveryOrderStringId.ErrorMessage_UnableToPreviewDO, docNo));
                return;
            }

            long docKey = (long)dockey;
            PreviewDocument(dbSetting, docKey, useDefaultReport);
        }
        #endregion Public Static Methods

        #region Edit / View Temp Document

        /// <summary>
        /// Opens a document kept through LoadFromKIVFolder. No access right is checked here.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            try
            {
                DeliveryOrder deliveryOrder = (DeliveryOrder)DeliveryOrderCommand.Create(dbSetting).LoadFromKIVFolder(docKey);
                if (deliveryOrder == null)
                {
                    AppMessage.ShowMessage(Localizer.GetString(DeliveryOrderStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(deliveryOrder);
                }
            }
            catch (AppException exp)
            {
                AppMessage.ShowErrorMessage(exp.Message);

                // A structure error means the stored temporary document cannot be loaded. After
                // the message is shown, the temp document with this key is deleted; any other
                // AppException leaves it in place.
                if (exp is InvalidDocStructureException)
                {
                    CYDETOR.TelroNex.Common.TempDocument.Delete(dbSetting, docKey);
                }
            }		
        }
        #endregion Edit / View Temp Document

        #region Init Controller Form

        /// <summary>
        /// Maps the controller's events to this form's instance commands and registers the controls
        /// it should drive. The two print-style events take a bool that chooses the default report.
        /// </summary>
        private void InitCommandFormController(DevExpress.XtraBars.BarManager mainMenu)
        {
            myCommandFormController = new CommandFormController(myDBSetting, this, mainMenu);

            myCommandFormController.NewDocumentEvent = new MethodInvoker(this.NewDocument);
            myCommandFormController.EditDocumentEvent = new MethodInvoker(this.EditDocument);
            myCommandFormController.ViewDocumentEvent = new MethodInvoker(this.ViewDocument);
            myCommandFormController.DeleteDocumentEvent = new MethodInvoker(this.DeleteDocument);

            myCommandFormController.PrintWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(this.PrintDocument);
            myCommandFormController.PreviewWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(this.PreviewDocument);
            myCommandFormController.FindEvent = new MethodInvoker(this.Find);
            myCommandFormController.GeneralPrintEvent = new MethodInvoker(this.GeneralPrint);

            myCommandFormController.RefreshGridEvent = new MethodInvoker(this.RefreshGrid);
            myCommandFormController.ShowAllRecordsEvent = new ShowAllRecordsDelegate(this.ShowAllRecords);

            myCommandFormController.SetNewControl(this.lblNew);
            myCommandFormController.SetFindControl(this.lblFind);
            myCommandFormController.SetPrintControl(this.lblPrint);
            myCommandFormController.SetPreviewWithDefaultReportControl(this.previewButton1);
            myCommandFormController.SetShowAllControl(this.labelShowGrid);
            myCommandFormController.SetMainGridView(this.deliveryOrderGrid1.GridView);
            myCommandFormController.SetEditDocumentControl(this.simpleButtonEdit);
            myCommandFormController.SetViewDocumentControl(this.simpleButtonView);
            myCommandFormController.SetDeleteDocumentControl(this.simpleButtonDelete);
            myCommandFormController.SetPrintWithDefaultReportControl(this.printButton1);
            myCommandFormController.SetRefreshGridControl(this.simpleButtonRefresh);
            // Applies hot-track styling to the three command links and the show-all label.
            CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { lblNew, lblFind, lblPrint, labelShowGrid });
        }
        #endregion Init Controller Form

        #region Command Methods

        #region Add

        /// <summary>
        /// Instance version that uses the form's own command object and passes this form to the
        /// access check.
        /// </summary>
        private void NewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_NEW", this)) { return; }

            DeliveryOrder deliveryOrder;

            try
            {
                deliveryOrder = myDeliveryOrderCmd.AddNew();
            }
            catch (AppException exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
                // Resetting to null means the entry form opens only when AddNew succeeded.
                deliveryOrder = null;
            }

            if (deliveryOrder != null)
            {
                StartEntryForm(deliveryOrder);
            }

        }
        #endregion Add

        #region Edit

        /// <summary>
        /// The edit right is checked before the selection is read, so a user without the right gets
        /// no "no record selected" message. The transferred-document rule is applied afterwards
        /// inside Edit.
        /// </summary>
        private void EditDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_EDIT", this))  { return; }

            string docNo = "";
            // Returns -1 when no usable row is focused. docNo is filled but not used in this
            // method.
            long dockey = GetSelectedDocKey(ref docNo);
            if (dockey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "DO", dockey) > 0)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_PRINTED_EDIT", this, Localizer.GetString(TelroNex.BaseStringId.PrintedRecordPrintAccessRightDescription))) { return; }
                    }
                }

                Edit(dockey);
            }
        }
        #endregion Edit

        #region View

        /// <summary>
        /// Checks the view right, reads the focused document and opens it read-only through View.
        /// </summary>
        private void ViewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_VIEW", this)) { return; }

            string docNo = "";
            long dockey = GetSelectedDocKey(ref docNo);
            if (dockey > -1)
            {
                View(dockey);
            }
        }

        #endregion View

        #region Delete

        /// <summary>
        /// Runs the delete right, the selection, the printed-document right and a confirmation
        /// showing the document number, then deletes. A DBConcurrencyException is reported as the
        /// document not being found.
        /// </summary>
        private void DeleteDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_DELETE", this)) { return; }

            // Commits any pending in-place grid edit before the focused row is read.
            this.deliveryOrderGrid1.EndEdit();

            string docNo = "";
            long dockey = GetSelectedDocKey(ref docNo);
            if (dockey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "DO", dockey) > 0)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_PRINTED_DELETE", this, Localizer.GetString(TelroNex.BaseStringId.PrintedRecordDeleteAccessRightDescription))) { return; }
                    }
                }

                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(DeliveryOrderStringId.ConfirmMessage_DeleteDeliveryOrder, docNo)))
                {
                    try
                    {
                        myDeliveryOrderCmd.Delete(dockey);

                        // Rows.Find needs a primary key on myCmdDataTable. The local row is
                        // removed only after the database delete has succeeded, so a failed delete
                        // leaves the grid unchanged.
                        DataRow r = myCmdDataTable.Rows.Find(dockey);
                        if (r != null) { r.Delete(); }

                        AppMessage.ShowMessage(Localizer.GetString(DeliveryOrderStringId.ShowMessage_DeletedSuccessfully));
                    }
                    catch (DBConcurrencyException)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(DeliveryOrderStringId.ErrorMessage_UnableToFindDocument));
                    }
                    catch (AppException exp)
                    {
                        AppMessage.ShowErrorMessage(this, exp.Message);
                    }
                }
            }		
        }
        #endregion Delete
        
        #region Print / Preview

        /// <summary>
        /// The selection is read before the preview right is checked, so with nothing selected the
        /// user only sees the selection message. The script's BeforePreviewDocument can veto the
        /// preview and can also control whether printing and export are allowed from it.
        /// </summary>
        private void PreviewDocument(bool defaultReport)
        {
            string docNo = "";
            long dockey = GetSelectedDocKey(ref docNo);

            if (dockey > -1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_DOC_REPORT_PREVIEW", this)) { return; }

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "DO", dockey) > 0)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_PRINTED_PREVIEW", this, Localizer.GetString(TelroNex.BaseStringId.PrintedRecordPreviewAccessRightDescription))) { return; }
                    }
                }

                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(DeliveryOrderString.DeliveryOrder, docNo), "INV_SALES_DO_DOC_REPORT_PRINT", "INV_SALES_DO_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "DO";
                reportInfo.DocKey = dockey;
                reportInfo.UpdatePrintCountTableName = "DO";
                reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(dockey, "DO", true, myDBSetting);
                // These handlers are not run now. The report tool calls them when the user prints
                // or exports from the preview, so the printed-document rules are checked again at
                // that moment.
                reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
                // The event args carry the email and fax info, the DocKey and the DB setting, and
                // the script may change their Allow flags.
                BeforePreviewDocumentEventArgs eventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                // Must be set before the preview opens, because CheckBeforePrint and
                // CheckBeforeExport cast Tag back to these event args.
                reportInfo.Tag = eventArgs;
                if(eventArgs.AllowPreview)
                    ReportTool.PreviewReport("Delivery Order Document", myDeliveryOrderListingReport.GetReportDataSource(dockey), myDBSetting, defaultReport, false, myDeliveryOrderListingReport.GetBasicReportOption(), reportInfo);
            }	
        }

        /// <summary>
        /// Returns false when the script disallowed printing. Otherwise the print count is re-read
        /// at print time. For example, a document with 0 prints when previewed needs no extra
        /// right, but after one print from elsewhere it needs INV_SALES_DO_PRINTED_PRINT.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)(reportInfo.Tag)).AllowPrint)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "DO", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_PRINTED_PRINT", this, Localizer.GetString(TelroNex.BaseStringId.PrintedRecordPrintToPrinterAccessRightDescription))) { return false; }
                }
            }
            return true;
        }

        /// <summary>
        /// Export version of CheckBeforePrint. It reads the script's AllowExport flag and checks
        /// INV_SALES_DO_PRINTED_EXPORT for documents already printed.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)(reportInfo.Tag)).AllowExport)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "DO", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_PRINTED_EXPORT", this, Localizer.GetString(TelroNex.BaseStringId.PrintedRecordExportAccessRightDescription))) { return false; }
                }
            }
            return true;
        }

        /// <summary>
        /// Opens the find dialog modally on the shared command object, and the using block disposes
        /// it when it closes.
        /// </summary>
        private void Find()
        {
            using (FormDeliveryOrderFind frm = new FormDeliveryOrderFind(myDeliveryOrderCmd))
            {
                frm.ShowDialog(this);
            }	
        }

        /// <summary>
        /// Prints the focused document directly. The printed-document right is checked up front
        /// because, unlike preview, there are no before-print handlers and no script hook on this
        /// path.
        /// </summary>
        private void PrintDocument(bool defaultReport)
        {
            string docNo = "";
            long dockey = GetSelectedDocKey(ref docNo);

            if (dockey > -1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_DOC_REPORT_PRINT", this)) { return; }

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "DO", dockey) > 0)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_PRINTED_PRINT", this, Localizer.GetString(TelroNex.BaseStringId.PrintedRecordPrintToPrinterAccessRightDescription))) { return; }
                    }
                }

                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(DeliveryOrderString.DeliveryOrder, docNo), "INV_SALES_DO_DOC_REPORT_PRINT", "INV_SALES_DO_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "DO";
                reportInfo.DocKey = dockey;
                reportInfo.UpdatePrintCountTableName = "DO";
                ReportTool.PrintReport("Delivery Order Document", myDeliveryOrderListingReport.GetReportDataSource(dockey), myDBSetting, defaultReport, myDeliveryOrderListingReport.GetBasicReportOption(), reportInfo);
            }					
        }

        #endregion Print
        #region Report

        /// <summary>
        /// Reloads the grid in the current column mode, so after an all-columns reload every
        /// refresh keeps loading all columns.
        /// </summary>
        private void RefreshGrid()
        {
            SetupDataSource(myLoadAllColumns);
        }
        #endregion Report
        #region General Print

        /// <summary>
        /// The list of choices depends on the edition. Express offers two listings (0 = listing, 1
        /// = outstanding), and other editions offer four (0 = listing, 1 = detail, 2 = outstanding,
        /// 3 = outstanding detail). The same index therefore means different reports: 1 prints the
        /// outstanding list in Express but the detail listing otherwise. Any other returned value
        /// prints nothing.
        /// </summary>
        private void GeneralPrint()
        {
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
            {
                int selectedReportType = FormSelectListingReportType.SelectListingReportType(Localizer.GetString(DeliveryOrderStringId.Code_PrintDeliveryOrderListing),
                                                                                             Localizer.GetString(DeliveryOrderStringId.Code_PrintOutstandingDeliveryOrderListing));

                if (selectedReportType == 0)
                {
                    CommandCenter.PrintDOListing();
                }
                else if (selectedReportType == 1)
                {
                    CommandCenter.PrintOutstandingDO();
                }
            }
            else
            {
                int selectedReportType = FormSelectListingReportType.SelectListingReportType(Localizer.GetString(DeliveryOrderStringId.Code_PrintDeliveryOrderListing),
                                                                                             Localizer.GetString(DeliveryOrderStringId.Code_PrintDeliveryOrderDetailListing),
                                                                                             Localizer.GetString(DeliveryOrderStringId.Code_PrintOutstandingDeliveryOrderListing),
                                                                                             Localizer.GetString(DeliveryOrderStringId.Code_PrintOutstandingDeliveryOrderDetailListing));

                if (selectedReportType == 0)
                {
                    CommandCenter.PrintDOListing();
                }
                else if (selectedReportType == 1)
                {
                    CommandCenter.PrintDODetailListing();
                }
                else if (selectedReportType == 2)
                {
                    CommandCenter.PrintOutstandingDO();
                }
                else if (selectedReportType == 3)
                {
                    CommandCenter.PrintOutstandingDODetail();
                }
            }
        }
        #endregion General Print

        #region ShowAllRecords
        /// <summary>
        /// Data is loaded only on the first show. Hiding and showing again reuses the existing
        /// table, and new data comes from RefreshGrid or UpdateDataSet.
        /// </summary>
        private void ShowAllRecords(bool show)
        {
            panelGrid.Visible = show;
            if (panelGrid.Visible && myCmdDataTable == null)
            {
                SetupDataSource(myLoadAllColumns);
            }
        }
        #endregion ShowAllRecords
        #region ReloadAllColumns
        /// <summary>
        /// Raised by the grid when it needs every column. The flag is set first so later refreshes
        /// keep the full column list.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            SetupDataSource(true);
        }
        #endregion ReloadAllColumns
        #region Private Methods

        #region SetupDataSource        

        /// <summary>
        /// The grid builds the SQL column list, so the loaded table has only the columns the grid
        /// asks for unless isLoadAllColumn is true. GenerateMonthYear derives month-year data from
        /// DocDate before the table is bound.
        /// </summary>
        private void SetupDataSource(bool isLoadAllColumn)
        {
            try
            {
                string sqlColumns = deliveryOrderGrid1.BuildSQLColumnList(isLoadAllColumn);

                // Replaces the field with a new table. The previous table is not cleared or
                // disposed here.
                myCmdDataTable = myDeliveryOrderCmd.LoadAllMasterData(sqlColumns, false);
                CommonFunction.GenerateMonthYear(myCmdDataTable, "DocDate");
                deliveryOrderGrid1.DataSource = myCmdDataTable;
            }
            catch (AppException exp)
            {
                // On failure the field keeps its previous table, which may still be null on the
                // first load.
                AppMessage.ShowErrorMessage(exp.Message);
            }

            // Runs after both success and failure, so OnFormLoadData may receive the old table or
            // null.
            FormLoadDataEventArgs eventArgs = new FormLoadDataEventArgs(this, myCmdDataTable);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }
        #endregion SetupDataSource

        #region GetSelectedDocKey

        /// <summary>
        /// Returns the focused row's DocKey, or -1. docNo receives the DocNo value, or "(Internal
        /// DocKey=n)" when the loaded columns omit DocNo. A negative row handle, such as no focus
        /// or a group row, shows a message, while a non-negative handle with no data row returns -1
        /// silently.
        /// </summary>
        private long GetSelectedDocKey(ref string docNo)
        {
            if (this.deliveryOrderGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow row = this.deliveryOrderGrid1.GetFocusedDataRow();
                if (row != null)
                {
                    if (row.Table.Columns.Contains("DocNo")) { docNo = row["DocNo"].ToString(); }
                    else { docNo = string.Format("(Internal DocKey={0})", row["DocKey"]); }

                    // Converted through the project's Convert helper rather than a direct cast, so
                    // the column's boxed type does not have to be Int64.
                    return CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                }
            }
            else
            {
                AppMessage.ShowMessage(this, Localizer.GetString(DeliveryOrderStringId.ErrorMessage_RecordDoesNotSelected));
            }
            return -1;
        }
        #endregion GetSelectedDocKey
        #region UpdateDataSet

        /// <summary>
        /// Callback registered with DeliveryOrderCommand.DataSetUpdate. It applies one document's
        /// master row to the bound table: on Save it updates or inserts the row, and on any other
        /// action it removes it.
        /// </summary>
        private void UpdateDataSet(System.Data.DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable dataTable = (DataTable)deliveryOrderGrid1.DataSource;
            // Rows.Find needs a primary key on the bound table. Without a bound table or a key the
            // update is skipped, and the grid keeps its old rows until the next refresh.
            if (dataTable == null || dataTable.PrimaryKey.Length == 0) { return; }

            DataTable updatedTable = ds.Tables["Master"];
            // Only the first row of the "Master" table is read, so each update is expected to
            // carry one document.
            long dockey = CYDETOR.Data.Convert.ToInt64(updatedTable.Rows[0]["DocKey"]);

            DataRow dataRow = dataTable.Rows.Find(dockey);
            // Columns are copied only when both tables have them. For example, if the grid has
            // DocNo, DocDate and Total and the update has DocNo, DocDate and Agent, DocNo and
            // DocDate are copied while Total keeps its old value, or stays empty on a new row.
            if (action == AsyncDataSetUpdateAction.Save)
            {
                if (dataRow == null)
                {
                    dataRow = dataTable.NewRow();
                }

                foreach (DataColumn col in dataRow.Table.Columns)
                {
                    int i = updatedTable.Columns.IndexOf(col.ColumnName);
                    if (i >= 0) { dataRow[col] = updatedTable.Rows[0][i]; }
                }
                // Closes the edit on the row. A row created by NewRow is still detached at this
                // point and is added just below.
                dataRow.EndEdit();
                if (dataRow.RowState == DataRowState.Detached)
                {
                    dataTable.Rows.Add(dataRow);
                }

                // Runs after the row is in the table, because it is given the table and the key
                // instead of the row.
                myDeliveryOrderCmd.GenerateTransferFromForOneDocument(dataTable, dockey);

                // Walks the view's row handles 0 to RowCount-1 and focuses the first row with this
                // DocKey. If a filter hides the row, the focus stays where it was.
                for (int i = 0; i < deliveryOrderGrid1.GridView.RowCount; i++)
                {
                    DataRow r = deliveryOrderGrid1.GridView.GetDataRow(i);
                    if (r != null && CYDETOR.Data.Convert.ToInt64(r["DocKey"]) == dockey)
                    {
                        deliveryOrderGrid1.GridView.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else
            {
                // Any action other than Save is handled as a delete. AcceptChanges then commits
                // every pending change in the table, not only this row's.
                if (dataRow != null) { dataRow.Delete(); }
                dataTable.AcceptChanges();
            }
        }

        #endregion UpdateDataSet

        #region RefreshDesignReport

        /// <summary>
        /// Also registered as the access-right listener. TOOLS_RPT_SHOW controls all five design
        /// items, and the two detail designers additionally require a non-Express edition. For
        /// example, with the right granted on Express, document style, listing and outstanding are
        /// shown, while detail listing and detail outstanding are hidden. The report option item
        /// and the report control item are not changed here.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            bool showReport = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            bool showWithMoreReport = showReport && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has;

            this.bbiDesignDocStyle.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(showReport);
            this.bbiDesignList.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(showReport);
            this.bbiDesignDetailList.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(showWithMoreReport);
            this.bbiDesignOutstandingList.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(showReport);
            this.bbiDesignDetailOutstanding.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(showWithMoreReport);
        }

        #endregion RefreshDesignReport

        #region Design

        /// <summary>
        /// Each design method opens the report designer for one named report. The document style
        /// name matches the one used by the print and preview calls.
        /// </summary>
        private void DesignDocumentStyleReport()
        {
            ReportTool.DesignReport("Delivery Order Document", myDBSetting);
        }
        /// <summary>
        /// The options are saved after the dialog closes, without looking at a dialog result.
        /// </summary>
        private void ReportOption()
        {
            FormBasicReportOption.ShowReportOption(myDeliveryOrderCmd.ReportOption);
            myDeliveryOrderCmd.SaveReportOption();
        }
        private void DesignDocumentListingStyleReport()
        {
            ReportTool.DesignReport("Delivery Order Listing", myDBSetting);
        }
        private void DesignOutStandingDocumentListingStyleReport()
        {
            ReportTool.DesignReport("Outstanding Delivery Order", myDBSetting);
        }
        private void DesignOutStandingDocumentDetailListingStyleReport()
        {
            ReportTool.DesignReport("Detail Outstanding Delivery Order", myDBSetting);
        }
        private void DesignDetailListingReport()
        {
            ReportTool.DesignReport("Delivery Order Detail Listing", myDBSetting);
        }
        #endregion Design

        #region Edit

        /// <summary>
        /// Applies the same transferred-document rule as the static EditDocument. The
        /// printed-document check is done by the caller, EditDocument, before this runs.
        /// </summary>
        private void Edit(long dockey)
        {
            try
            {
                DeliveryOrder deliveryOrder = myDeliveryOrderCmd.Edit(dockey);
                if (deliveryOrder == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(DeliveryOrderStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    if (deliveryOrder.ToDocType.ToString().Length > 0)
                    {
                        if (SystemOptionPolicy.GetOrCreate(myDBSetting).DeliveryOrderSystemOptionPolicy.UseCanEditTransferredDocumentsInOption)
                        {
                            if (!SystemOptionPolicy.GetOrCreate(myDBSetting).DeliveryOrderSystemOptionPolicy.CanEditTransferredDocuments)
                            {
                                AppMessage.ShowErrorMessage(Localizer.GetString(TelroNex.BaseStringId.NotAllowEditOrDeleteDocumentErrorMessage));
                                return;
                            }
                        }
                        else
                        {
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_EDIT_TRANSFERRED_ITEMS", Localizer.GetString(TelroNex.BaseStringId.NotAllowEditOrDeleteDocumentErrorMessage))) { return; }
                        }
                    }
                    StartEntryForm(deliveryOrder);
                }
            }
            catch (AppException exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
            }
        }

        #endregion Edit
        #region View

        /// <summary>
        /// Loads the document read-only. A null result is reported as a missing record, and only
        /// AppException is caught.
        /// </summary>
        private void View(long dockey)
        {
            try
            {
                DeliveryOrder deliveryOrder = myDeliveryOrderCmd.View(dockey);
                if (deliveryOrder == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(DeliveryOrderStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(deliveryOrder);
                }
            }
            catch (AppException exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
            }
        }
        #endregion View

        #endregion Private Methods

        #endregion Command Methods

        #region Form Events

        #region FormDeliveryOrderCmd_Load

        /// <summary>
        /// The startup setting is loaded from the user setting named "DOLoadDataOption.Setting",
        /// and a default is created when none is stored. It has to be in place before ShowAll,
        /// which may load data. OnFormInitialize runs before ShowAll, so scripts can adjust
        /// controls before any rows are loaded.
        /// </summary>
        private void FormDeliveryOrderCmd_Load(object sender, EventArgs e)
        {
            myDeliveryOrderCmd.CmdFormStartupSetting = (CmdFormStartupSetting) TelroNex.PersistenceUtil.LoadUserSetting(string.Format("{0}LoadDataOption.Setting", "DO"));

            if (myDeliveryOrderCmd.CmdFormStartupSetting == null)
            {
                myDeliveryOrderCmd.CmdFormStartupSetting = new CmdFormStartupSetting(); 
            }

            bool showAllRecordsAtStartup =  DBRegistry.Create(myDBSetting).GetBoolean(new DeliveryOrderCommandFormStartupID());
            // Setting Checked raises CheckedChanged when the value changes, which writes the same
            // value back to the registry.
            this.chkEdtShowAtStartup.Checked = showAllRecordsAtStartup;
            FormInitialize();
            myCommandFormController.ShowAll(showAllRecordsAtStartup);
            // Stopping here means the logged time includes the optional first data load triggered
            // by ShowAll.
            myProfiler.Stop(Localizer.GetString(DeliveryOrderStringId.Code_OpenMainListingWindow));
        }
        #endregion FormDeliveryOrderCmd_Load

        /// <summary>
        /// Base class for the script event args. As a nested class it can read the form's private
        /// fields, and every property reads the field live when called rather than keeping a copy.
        /// </summary>
        public class FormEventArgs
        {
            private FormDeliveryOrderCmd myForm;

            public FormEventArgs(FormDeliveryOrderCmd form)
            {
                myForm = form;
            }

            /// <summary>
            /// Returns null once FormClosed has run, including inside the OnFormClosed script.
            /// </summary>
            public DeliveryOrderCommand Command { get { return myForm.myDeliveryOrderCmd; } }
            public DevExpress.XtraBars.BarManager BarManager { get { return myForm.barManager1; } }
            public DevExpress.XtraEditors.PanelControl PanelAction { get { return myForm.panelCmd; } }
            public DevExpress.XtraEditors.PanelControl PanelGrid { get { return myForm.panelGrid; } }
            public DevExpress.XtraGrid.GridControl GridControl { get { return myForm.deliveryOrderGrid1.GridControl; } }
            public FormDeliveryOrderCmd Form { get { return myForm; } }
            public DBSetting DBSetting { get { return myForm.myDBSetting; } }
        }

        #region FormInitialize

        /// <summary>
        /// Passed to the OnFormInitialize script during Load, before any grid data is requested.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormDeliveryOrderCmd form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Runs the OnFormInitialize script, giving it access to the command, bars, panels, grid
        /// control and DB setting.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs eventArgs = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }
        #endregion FormInitialize

        #region FormClosed

        /// <summary>
        /// Passed to the OnFormClosed script after the cleanup, so Command is null by then, while
        /// BarManager, the panels and DBSetting are still available.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormDeliveryOrderCmd form)
                : base(form)
            {
            }
        }
        #endregion FormClosed

        #region FormLoadData

        /// <summary>
        /// Adds the table that SetupDataSource just tried to load. It may be the previous table, or
        /// null, when loading failed.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormDeliveryOrderCmd form, DataTable gridDataTable)
                : base(form)
            {
                myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable { get { return myGridDataTable; } }
        }

        #endregion FormLoadData

        #region chkEdtShowAtStartup_CheckedChanged

        /// <summary>
        /// Writes each change straight to DBRegistry, so the choice takes effect the next time the
        /// window loads.
        /// </summary>
        private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            DeliveryOrderCommandFormStartupID registryID = new DeliveryOrderCommandFormStartupID();
            registryID.NewValue = chkEdtShowAtStartup.Checked;
            registry.SetValue(registryID);
        }
        #endregion chkEdtShowAtStartup_CheckedChanged
        #region FormDeliveryOrderCmd_FormClosed

        /// <summary>
        /// Cleanup order: the grid is unbound before its table is cleared, so it does not react to
        /// rows disappearing. The update delegate is removed so later saves or deletes no longer
        /// reach this closed form. The controller is cleaned up, and the script runs last.
        /// </summary>
        private void FormDeliveryOrderCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (myCmdDataTable != null)
            {
                this.deliveryOrderGrid1.DataSource = null;
                myCmdDataTable.Clear();
                myCmdDataTable.Dispose();
                myCmdDataTable = null;
            }

            myDeliveryOrderCmd = null;

            if (myUpdateDataSetDelegate != null)
            {
                // Uses the same DB setting and delegate instance as the constructor's Add call.
                DeliveryOrderCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }

            if (myCommandFormController != null)
            {
                myCommandFormController.Cleanup();
                myCommandFormController = null;
            }
            FormClosedEventArgs eventArgs = new FormClosedEventArgs(this);
            // myScriptObject is not reset above, so the script can still run at this point.
            myScriptObject.RunMethod("OnFormClosed", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }
        #endregion FormDeliveryOrderCmd_FormClosed
        #region bbiDesignDocStyle_ItemClick

        /// <summary>
        /// Each of these menu handlers just calls the matching design or option method.
        /// </summary>
        private void bbiDesignDocStyle_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DesignDocumentStyleReport();
        }
        #endregion bbiDesignDocStyle_ItemClick
        #region bbiDesignList_ItemClick

        private void bbiDesignList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DesignDocumentListingStyleReport();
        }
        #endregion bbiDesignList_ItemClick
        #region bbiDesignDetailList_ItemClick

        private void bbiDesignDetailList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DesignDetailListingReport();
        }
        #endregion bbiDesignDetailList_ItemClick
        #region bbiDesignOutstandingList_ItemClick

        private void bbiDesignOutstandingList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DesignOutStandingDocumentListingStyleReport();
        }
        #endregion bbiDesignOutstandingList_ItemClick
        #region bbiDesignDetailOutstanding_ItemClick

        private void bbiDesignDetailOutstanding_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DesignOutStandingDocumentDetailListingStyleReport();
        }
        #endregion bbiDesignDetailOutstanding_ItemClick

        #region bbiReportOption_ItemClick

        private void bbiReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReportOption();
        }
        #endregion bbiReportOption_ItemClick

        #region barButtonItem2_ItemClick

        /// <summary>
        /// The dialog works on the same "DOLoadDataOption.Setting" name that Load reads. On OK, the
        /// new setting replaces the command's setting and the grid reloads right away, even while
        /// the grid panel is hidden.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Show the load data option dialog
            using (FormLoadDataOption frm = new FormLoadDataOption(string.Format("{0}LoadDataOption.Setting", "DO")))
            {
                frm.ShowDialog();

                // If the dialog box return a value then load the query based on the new setting 
                if (frm.DialogResult == DialogResult.OK)
                {
                    myDeliveryOrderCmd.CmdFormStartupSetting = frm.CmdFormStartupSetting;
                    SetupDataSource(myLoadAllColumns);
                }
            }
        }
        #endregion barButtonItem2_ItemClick

        #endregion Form Events

        #region DrawGroupPanelEvent
        /// <summary>
        /// Delegates drawing of the grid's group panel to GridViewHelper, passing document type
        /// "DO" and the DB setting.
        /// </summary>
        private void deliveryOrderGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            GridViewHelper.DrawGroupPanelCommandFormString(sender, e, true, "DO", myDBSetting);
        }
        #endregion DrawGroupPanelEvent
        #region barBtnDocStyleReportControl_ItemClick

        /// <summary>
        /// Opens the report control settings dialog modally for document type "DO", and the using
        /// block disposes it afterwards.
        /// </summary>
        private void barBtnDocStyleReportControl_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FormDocumentReportControlSetting frm = new FormDocumentReportControlSetting(myDBSetting, "DO"))
            {
                frm.ShowDialog();
            }
        }
        #endregion barBtnDocStyleReportControl_ItemClick
    }
}
