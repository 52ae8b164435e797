/*
 * Lists delivery return documents in a grid and turns the user's commands (new, edit, view,
 * delete, print, preview, find, report design) into entry forms, dialogs and report calls, each
 * gated by access rights. Public static methods do the same by document key or number without an
 * open form, and the private handlers share the helpers and key lookups. The constructor builds
 * the command, report and script objects, registers UpdateDataSet for asynchronous dataset
 * changes, and hands every control to a DocumentCommandFormController that calls back into the
 * private handlers. The grid table is loaded only when records are shown, and FormClosed releases
 * it and unregisters the update callback. Script hooks receive event-args objects that expose the
 * form's internals.
 */
#region Using Directives
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Scripting;
#endregion

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn
{
    /// <summary>
    /// The form itself holds one command object, one listing-report object and the loaded grid
    /// table for its lifetime; the static members below create their own per call.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormDeliveryReturnCmd : XtraForm
    {
        #region FormEventArgs Class...

        /// <summary>
        /// Base argument passed to script hooks. Every property reads the form's field at the
        /// moment it is accessed rather than a snapshot, so a script sees current state; for
        /// example, Command is null during OnFormClosed because the close handler clears the
        /// command before running that hook.
        /// </summary>
        public class FormEventArgs
        {
            /// <summary>
            /// Back-reference used by all the read-through properties; set once in the constructor.
            /// </summary>
            FormDeliveryReturnCmd myForm = null;

            public FormEventArgs(FormDeliveryReturnCmd form)
            {
                this.myForm = form;
            }

            /// <summary>
            /// Live view of the form's command object, not a copy taken at construction.
            /// </summary>
            public DeliveryReturnCommand Command { get { return this.myForm.myDeliveryReturnCmd; } }
            public DevExpress.XtraBars.BarManager BarManager { get { return this.myForm.barManager1; } }
            public DevExpress.XtraEditors.PanelControl PanelAction { get { return this.myForm.panelCmd; } }
            public DevExpress.XtraEditors.PanelControl PanelGrid { get { return this.myForm.panelGrid; } }
            /// <summary>
            /// Exposes the inner grid control of the listing grid so scripts can change columns or
            /// views.
            /// </summary>
            public DevExpress.XtraGrid.GridControl GridControl { get { return this.myForm.deliveryReturnGrid1.GridControl; } }
            public FormDeliveryReturnCmd Form { get { return this.myForm; } }
            /// <summary>
            /// Database setting the form was opened with; shared by the command, report and
            /// registry calls.
            /// </summary>
            public DBSetting DBSetting { get { return this.myForm.myDBSetting; } }
        }

        /// <summary>
        /// Passed to the OnFormInitialize script hook during Load, before record display is
        /// applied.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormDeliveryReturnCmd form) : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to the OnFormClosed script hook after the form has released its data and
        /// callbacks.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormDeliveryReturnCmd form) : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to OnFormLoadData each time the grid table is (re)loaded; carries the table that
        /// was bound, which may be null if the first load failed.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            /// <summary>
            /// Table handed over by SetupDataSource; it is the same object bound to the grid.
            /// </summary>
            DataTable myGridDataTable;
            public FormLoadDataEventArgs(FormDeliveryReturnCmd form, DataTable gridDataTable) : base(form)
            {
                this.myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable { get { return myGridDataTable; } }
        }

        #endregion

        #region Designer Code 

        /// <summary>
        /// Component container disposed in Dispose; nothing in the designer code adds to it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        /// <summary>
        /// Listing grid; its column list drives the SQL columns requested in SetupDataSource and
        /// its focused row drives edit, view, delete, print and preview.
        /// </summary>
        private CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn.DeliveryReturnGrid deliveryReturnGrid1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        /// <summary>
        /// Persists the "show at startup" preference to the database registry whenever toggled.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkEdtShowAtStartup;
        private DevExpress.XtraEditors.HyperLinkEdit lblFind;
        private DevExpress.XtraEditors.HyperLinkEdit lblNew;
        private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
        /// <summary>
        /// Panel holding the hyperlink commands (new, find, print, show grid) handed to the
        /// controller.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelCmd;
        /// <summary>
        /// Panel holding the grid and its buttons; its visibility is what ShowAllRecords toggles.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraEditors.SimpleButton simpleButtonEdit;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRefresh;
        private DevExpress.XtraEditors.SimpleButton simpleButtonView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelShowGrid;

        /// <summary>
        /// Builds and lays out the controls from the form's resources and wires the event handlers
        /// this class relies on: the grid's ReloadAllColumnsEvent and DrawGroupPanelEvent, the
        /// startup checkbox's CheckedChanged, the load-data-option menu item, and the form's Load
        /// and FormClosed. The Begin/EndInit and Suspend/ResumeLayout pairs must stay balanced
        /// around the property assignments so controls apply settings once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDeliveryReturnCmd));
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.deliveryReturnGrid1 = new CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn.DeliveryReturnGrid();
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
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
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
            this.panelGrid.Controls.Add(this.deliveryReturnGrid1);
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
            // deliveryReturnGrid1
            // 
            resources.ApplyResources(this.deliveryReturnGrid1, "deliveryReturnGrid1");
            this.deliveryReturnGrid1.Name = "deliveryReturnGrid1";
            this.deliveryReturnGrid1.ShowTickColumn = true;
            this.deliveryReturnGrid1.TickColumnFieldName = "";
            this.deliveryReturnGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.deliveryReturnGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.deliveryReturnGrid1_DrawGroupPanelEvent);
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
            this.label1.ForeColor = System.Drawing.Color.FromArgb(56, 115, 250);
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
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { this.bar1 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.barSubItem1, this.barButtonItem1 });
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 2;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1) });
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1) });
            this.barSubItem1.MergeOrder = 2;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 1;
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
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Delivery_Return.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormDeliveryReturnCmd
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
            this.Name = "FormDeliveryReturnCmd";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDeliveryReturnCmd_FormClosed);
            this.Load += new System.EventHandler(this.FormQuotationCmd_Load);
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

        #endregion

        #region Other Variables...

        /// <summary>
        /// Kept for the whole form life; the constructor assigns it after creating the script
        /// object.
        /// </summary>
        DBSetting myDBSetting;
        DeliveryReturnCommand myDeliveryReturnCmd;
        /// <summary>
        /// Supplies report data sources and basic report options for the instance print and preview
        /// handlers.
        /// </summary>
        DeliveryReturnListingReport myDeliveryReturnListingReport;
        /// <summary>
        /// Grid table; null until the first SetupDataSource call, so ShowAllRecords uses null to
        /// mean "never loaded". Cleared, disposed and nulled on close.
        /// </summary>
        DataTable myCmdDataTable;
        DocumentCommandFormController myCommandFormController;
        /// <summary>
        /// Becomes true once the grid asks for all columns and stays true, so later refreshes and
        /// option changes keep loading the full column list.
        /// </summary>
        bool myLoadAllColumns = false;
        /// <summary>
        /// Kept so the exact same delegate instance can be removed from the static DataSetUpdate
        /// registry on close.
        /// </summary>
        AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;

        /// <summary>
        /// Script object for "DeliveryReturnCommandForm"; every hook call (initialize, load data,
        /// before preview, closed) goes through it.
        /// </summary>
        ScriptObject myScriptObject = null;

        /// <summary>
        /// Cached access-right checker for this database; instance handlers pass the form as owner
        /// when prompting.
        /// </summary>
        protected UserAuthentication myUserAuthentication;

        #endregion

        #region Constructor and Dispose...

        /// <summary>
        /// Disposes the designer container, then lets the base form dispose its controls.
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
        /// Order matters here: controls must exist before the grid, print and preview buttons are
        /// configured and before the controller is handed those controls. The update callback is
        /// registered here and removed in FormDeliveryReturnCmd_FormClosed; without that removal
        /// the static registry would keep calling a closed form. ShowTickColumn is switched off
        /// here, overriding the designer value of true. Opening the window is recorded in the
        /// activity log with the login user id.
        /// </summary>
        public FormDeliveryReturnCmd(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            myScriptObject = ScriptManager.CreateObject(dbSetting, "DeliveryReturnCommandForm");
            myDBSetting = dbSetting;

            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            myDeliveryReturnCmd = DeliveryReturnCommand.Create(dbSetting);
            myDeliveryReturnListingReport = DeliveryReturnListingReport.Create(dbSetting);
            // Stores the delegate in a field in the same expression so the close handler can later
            // remove this exact instance.
            DeliveryReturnCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));

            deliveryReturnGrid1.ShowTickColumn = false;
            deliveryReturnGrid1.Initialize(dbSetting);

            printButton1.ReportType = "Delivery Return Document";
            printButton1.SetDBSetting(this.myDBSetting);            
            previewButton1.ReportType = "Delivery Return Document";
            previewButton1.SetDBSetting(this.myDBSetting);

            this.InitCommandFormController(barManager1);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Delivery_Return.htm");
            Activity.Log(myDBSetting, "DR", 0, 0, Localizer.GetString(DeliveryReturnString.OpenedDeliveryReturnListWindow, this.myUserAuthentication.LoginUserID), "");
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Opens the entry form on its own ThreadForm. The constructor is chosen by the runtime
        /// type of the document, so passing null throws at GetType; every caller in this class
        /// checks for null first.
        /// </summary>
        public static void StartEntryForm(DeliveryReturn deliveryReturn)
        {
            ThreadForm aForm = new ThreadForm(typeof (FormDeliveryReturnEntry).AssemblyQualifiedName, new Type[] { deliveryReturn.GetType() }, new object[] { deliveryReturn });
            aForm.Show();
        }

        /// <summary>
        /// Checks the new-document right, then creates a document through a fresh command object
        /// and opens it. An AppException from AddNew is shown with no owner window and nothing
        /// opens.
        /// </summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            // Check Access Rights
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_DR_NEW", true)) return;

            try
            {
                StartEntryForm(DeliveryReturnCommand.Create(dbSetting).AddNew());
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Loads the document for viewing by key. A null result means the key was not found and
        /// shows a "record does not exist" message instead of opening a form.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            // Check Access Rights
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_DR_VIEW", true)) return;

            try
            {
                DeliveryReturn aDeliveryReturn = DeliveryReturnCommand.Create(dbSetting).View(docKey);

                if (aDeliveryReturn == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(DeliveryReturnStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(aDeliveryReturn);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Resolves the document number to its key with a parameterised query, then defers to the
        /// key overload, which performs the access check. If no row matches, an error naming the
        /// number is shown.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, string docNo)
        {
            object o = dbSetting.ExecuteScalar("SELECT DocKey FROM DR WHERE DocNo=?", docNo);
            if (o == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(DeliveryReturnStringId.ErrorMessage_UnableToViewDeliveryReturn, docNo));
                return;
            }
            long docKey = (long)o;
            ViewDocument(dbSetting, docKey);
        }

        /// <summary>
        /// Edit by key. When the printed-document rule is enabled and the print count is above
        /// zero, a second right for editing printed documents is required, checked with a localized
        /// prompt for supervisor credentials. Both checks run before the document is loaded for
        /// editing.
        /// </summary>
        public static void EditDocument(DBSetting dbSetting, long docKey)
        {
            // Check Access Rights
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_DR_EDIT", true)) return;

            try
            {
                if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(dbSetting, "DR", docKey) > 0)
                    {
                        if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible(
                            "INV_SALES_DR_PRINTED_EDIT",
                            Localizer.GetString(BaseStringId.PleaseEnterSupervisorAccessIDAndSupervisorPasswordForEditingDocumentAlreadyBeenPrinted))) return;
                    }
                }

                DeliveryReturn aDeliveryReturn = DeliveryReturnCommand.Create(dbSetting).Edit(docKey);
                if (aDeliveryReturn == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(DeliveryReturnStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(aDeliveryReturn);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Same number-to-key lookup as the view overload, with an edit-specific error message.
        /// </summary>
        public static void EditDocument(DBSetting dbSetting, string docNo)
        {
            object o = dbSetting.ExecuteScalar("SELECT DocKey FROM DR WHERE DocNo=?", docNo);
            if (o == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(DeliveryReturnStringId.ErrorMessage_UnableToEditDeliveryReturn, docNo));
                return;
            }
            long docKey = (long)o;
            EditDocument(dbSetting, docKey);
        }
        
        /// <summary>
        /// Prints one document without opening the form: checks the print right, then the
        /// printed-document right if the document has been printed before. If the key has no
        /// document number, nothing is printed and no message is shown. ReportInfo carries the
        /// print and export right codes and names the DR table as the one whose print count belongs
        /// to this document.
        /// </summary>
        public static void PrintDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            // Check Access Rights
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_DR_DOC_REPORT_PRINT", true)) return;

            if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(dbSetting, "DR", docKey) > 0)
                {
                    if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible(
                        "INV_SALES_DR_PRINTED_PRINT",
                        Localizer.GetString(BaseStringId.PleaseEnterSupervisorAccessIDAndSupervisorPasswordForPrintingDocumentAlreadyBeenPrinted))) return;
                }
            }

            try
            {
                DeliveryReturnListingReport aDeliveryReturnListingReport = DeliveryReturnListingReport.Create(dbSetting);
                object docNo = dbSetting.ExecuteScalar("SELECT DocNo FROM DR WHERE DocKey=?", docKey);
                if (docNo != null)
                {
                    ReportInfo reportInfo = new ReportInfo(
                        Localizer.GetString(DeliveryReturnString.DeliveryReturn, docNo.ToString()),
                        "INV_SALES_DR_DOC_REPORT_PRINT",
                        "INV_SALES_DR_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "DR";
                    reportInfo.DocKey = docKey;
                    reportInfo.UpdatePrintCountTableName = "DR";
                    ReportTool.PrintReport("Delivery Return Document", aDeliveryReturnListingReport.GetReportDataSource(docKey), dbSetting, useDefaultReport, aDeliveryReturnListingReport.GetBasicReportOption(), reportInfo);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

        }

        /// <summary>
        /// Number-to-key lookup for printing, with a print-specific error message when the number
        /// is not found.
        /// </summary>
        public static void PrintDocument(DBSetting dbSetting, string docNo, bool useDefaultReport)
        {
            object o = dbSetting.ExecuteScalar("SELECT DocKey FROM DR WHERE DocNo=?", docNo);
            if (o == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(DeliveryReturnStringId.ErrorMessage_UnableToPrintDeliveryReturn, docNo));
                return;
            }
            long docKey = (long)o;
            PrintDocument(dbSetting, docKey, useDefaultReport);
        }

        /// <summary>
        /// Preview counterpart of the static print. It also attaches e-mail and fax information for
        /// the document. It does not attach the before-print or before-export checks or run the
        /// BeforePreviewDocument script hook; those are added only by the form's own preview
        /// handler.
        /// </summary>
        public static void PreviewDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            // Check Access Rights
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_DR_DOC_REPORT_PREVIEW", true)) return;

            if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(dbSetting, "DR", docKey) > 0)
                {
                    if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible(
                        "INV_SALES_DR_PRINTED_PREVIEW",
                        Localizer.GetString(BaseStringId.PleaseEnterSupervisorAccessIDAndSupervisorPasswordForPreviewingDocumentAlreadyBeenPrinted))) return;
                }
            }

            try
            {
                DeliveryReturnListingReport aDeliveryReturnListingReport = DeliveryReturnListingReport.Create(dbSetting);
                object docNo = dbSetting.ExecuteScalar("SELECT DocNo FROM DR WHERE DocKey=?", docKey);
                if (docNo != null)
                {
                    ReportInfo reportInfo = new ReportInfo(
                        Localizer.GetString(DeliveryReturnString.DeliveryReturn, docNo.ToString()),
                        "INV_SALES_DR_DOC_REPORT_PRINT",
                        "INV_SALES_DR_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "DR";
                    reportInfo.DocKey = docKey;
                    reportInfo.UpdatePrintCountTableName = "DR";
                    reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(docKey, "DR", true, dbSetting);
                    ReportTool.PreviewReport("Delivery Return Document", aDeliveryReturnListingReport.GetReportDataSource(docKey), dbSetting, useDefaultReport, false, aDeliveryReturnListingReport.GetBasicReportOption(), reportInfo);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Number-to-key lookup for preview, with a preview-specific error message when the number
        /// is not found.
        /// </summary>
        public static void PreviewDocument(DBSetting dbSetting, string docNo, bool useDefaultReport)
        {
            object o = dbSetting.ExecuteScalar("SELECT DocKey FROM DR WHERE DocNo=?", docNo);
            if (o == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(DeliveryReturnStringId.ErrorMessage_UnableToPreviewDeliveryReturn, docNo));
                return;
            }
            long docKey = (long)o;
            PreviewDocument(dbSetting, docKey, useDefaultReport);
        }

        /// <summary>
        /// Reopens a document saved in the KIV folder under the given key. If loading throws
        /// InvalidDocStructureException, the error is shown and that saved temporary document is
        /// deleted; other AppExceptions only show the error.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            try
            {
                DeliveryReturn deliveryReturn = (DeliveryReturn)DeliveryReturnCommand.Create(dbSetting).LoadFromKIVFolder(docKey);
                if (deliveryReturn == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(DeliveryReturnStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(deliveryReturn);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                if (ex is InvalidDocStructureException)
                {
                    TempDocument.Delete(dbSetting, docKey);
                }
            }
        }

        #endregion

        #region Private Methods...


        /// <summary>
        /// Connects the shared document-command controller to this form: each delegate is the
        /// handler the controller invokes for a menu item or control, and the Set*Control calls
        /// give it the buttons and links to drive. The last constructor argument is true when the
        /// express edition is not present. An extra item under the report menu opens the
        /// document-style report control settings for "DR".
        /// </summary>
        void InitCommandFormController(BarManager mainMenu)
        {
            myCommandFormController = new DocumentCommandFormController(myDBSetting, this, mainMenu, !ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has);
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
            myCommandFormController.DesignListingStyleReportEvent = new MethodInvoker(this.DesignDocumentListingStyleReport);
            myCommandFormController.DesignDocumentStyleReportEvent = new MethodInvoker(this.DesignDocumentStyleReport);
            myCommandFormController.DesignDetailListingReportEvent = new MethodInvoker(this.DesignDetailListingReport);

            myCommandFormController.ReportOptionEvent = new MethodInvoker(this.ReportOption);

            myCommandFormController.SetNewControl(lblNew);
            myCommandFormController.SetFindControl(lblFind);
            myCommandFormController.SetPrintControl(lblPrint);
            myCommandFormController.SetPreviewWithDefaultReportControl(previewButton1);
            myCommandFormController.SetShowAllControl(labelShowGrid);
            myCommandFormController.SetMainGridView(this.deliveryReturnGrid1.GridView);
            myCommandFormController.SetEditDocumentControl(simpleButtonEdit);
            myCommandFormController.SetViewDocumentControl(simpleButtonView);
            myCommandFormController.SetDeleteDocumentControl(simpleButtonDelete);
            myCommandFormController.SetPrintWithDefaultReportControl(printButton1);
            myCommandFormController.SetRefreshGridControl(simpleButtonRefresh);

            BarButtonItem barBtnDocStyleReportControl = myCommandFormController.AddBarButtonUnderReportMenu(false);
            barBtnDocStyleReportControl.Name = "barBtnDocStyleReportControl";
            barBtnDocStyleReportControl.Caption = Localizer.GetString(DeliveryReturnStringId.DocumentStyleReportControl);
            barBtnDocStyleReportControl.ItemClick += new ItemClickEventHandler(barBtnDocStyleReportControl_ItemClick);

            CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { lblNew, lblFind, lblPrint, labelShowGrid });
        }

        /// <summary>
        /// Raised by the grid when it needs columns beyond the default set; remembers that choice
        /// and reloads with the full column list.
        /// </summary>
        void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            this.SetupDataSource(true);
        }

        /// <summary>
        /// Asks the grid for the SQL column list, loads the master rows through the command object,
        /// adds month and year values derived from DocDate, and binds the table to the grid. An
        /// AppException is shown and the grid keeps its previous source, but the OnFormLoadData
        /// hook still runs with whatever table the field holds, which may be null on a first-time
        /// failure.
        /// </summary>
        void SetupDataSource(bool isLoadAllColumn)
        {
            try
            {
                string strCol = deliveryReturnGrid1.BuildSQLColumnList(isLoadAllColumn);
                myCmdDataTable = myDeliveryReturnCmd.LoadAllMasterData(strCol, false);
                CommonFunction.GenerateMonthYear(myCmdDataTable, "DocDate");
                deliveryReturnGrid1.DataSource = myCmdDataTable;
            }

            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            FormLoadDataEventArgs arg = new FormLoadDataEventArgs(this, myCmdDataTable);
            myScriptObject.RunMethod("OnFormLoadData", new System.Type[] { arg.GetType() }, new object[] { arg });
        }

        /// <summary>
        /// Form version of NewDocument: the access prompt is owned by this form and errors are
        /// shown over it.
        /// </summary>
        void NewDocument()
        {
            // Check Access Rights
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DR_NEW", this)) return;

            DeliveryReturn aDeliveryReturn = null;
            try
            {
                aDeliveryReturn = myDeliveryReturnCmd.AddNew();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            if (aDeliveryReturn != null)
            {
                StartEntryForm(aDeliveryReturn);
            }
        }

        /// <summary>
        /// Does nothing, without a message, when no data row is focused (negative row handle or
        /// null row). The printed-document right is checked before Edit loads the document.
        /// </summary>
        void EditDocument()
        {
            // Check Access Rights
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DR_EDIT", this)) return;

            if (deliveryReturnGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow dr = deliveryReturnGrid1.GetFocusedDataRow();
                if (dr != null)
                {
                    long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                    if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "DR", docKey) > 0)
                        {
                            if (!myUserAuthentication.AccessRight.IsAccessible(
                                "INV_SALES_DR_PRINTED_EDIT",
                                this,
                                Localizer.GetString(BaseStringId.PleaseEnterSupervisorAccessIDAndSupervisorPasswordForEditingDocumentAlreadyBeenPrinted))) return;
                        }
                    }

                    Edit(docKey);
                }
            }
        }

        /// <summary>
        /// View needs only the view right; there is no printed-document check for viewing.
        /// </summary>
        void ViewDocument()
        {
            // Check Access Rights
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DR_VIEW", this)) return;

            if (deliveryReturnGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow dr = deliveryReturnGrid1.GetFocusedDataRow();
                if (dr != null)
                {
                    long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                    this.View(docKey);
                }
            }
        }

        /// <summary>
        /// EndEdit first commits any pending grid edit so the focused row read next is up to date.
        /// After the confirmation, the document is deleted through the command, and the matching
        /// row is removed from the local table by primary key. A DBConcurrencyException is reported
        /// as "unable to find document".
        /// </summary>
        void DeleteDocument()
        {
            // Check Access Rights
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DR_DELETE", this)) return;

            deliveryReturnGrid1.EndEdit();

            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "DR", docKey) > 0)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible(
                            "INV_SALES_DR_PRINTED_DELETE",
                            this,
                            Localizer.GetString(BaseStringId.PleaseEnterSupervisorAccessIDAndSupervisorPasswordForDeletingDocumentAlreadyBeenPrinted))) return;
                    }
                }

                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(DeliveryReturnStringId.ConfirmMessage_DeleteDeliveryReturn, docNo)))
                {
                    try
                    {
                        myDeliveryReturnCmd.Delete(docKey);
                        DataRow drow = myCmdDataTable.Rows.Find(docKey);
                        if (drow != null)
                        {
                            drow.Delete();
                        }
                        AppMessage.ShowMessage(Localizer.GetString(DeliveryReturnStringId.ShowMessage_DeletedSuccessfully));
                    }
                    catch (DBConcurrencyException)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(DeliveryReturnStringId.ErrorMessage_UnableToFindDocument));
                    }
                    catch (AppException aex)
                    {
                        AppMessage.ShowErrorMessage(this, aex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the focused row's key and number. Here the printed-document check runs before the
        /// general print right, the reverse of the static PrintDocument. The report title is built
        /// from the number or the "(Internal DocKey=...)" text produced by GetSelectedDocKey.
        /// </summary>
        void PrintDocument(bool defaultReport)
        {
            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);

            if (docKey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "DR", docKey) > 0)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible(
                            "INV_SALES_DR_PRINTED_PRINT",
                            this,
                            Localizer.GetString(BaseStringId.PleaseEnterSupervisorAccessIDAndSupervisorPasswordForPrintingDocumentAlreadyBeenPrinted))) return;
                    }
                }

                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DR_DOC_REPORT_PRINT", this)) return;

                ReportInfo reportInfo = new ReportInfo(
                    Localizer.GetString(DeliveryReturnString.DeliveryReturn, docNo),
                    "INV_SALES_DR_DOC_REPORT_PRINT",
                    "INV_SALES_DR_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "DR";
                reportInfo.DocKey = docKey;
                reportInfo.UpdatePrintCountTableName = "DR";
                ReportTool.PrintReport("Delivery Return Document", myDeliveryReturnListingReport.GetReportDataSource(docKey), myDBSetting, defaultReport, myDeliveryReturnListingReport.GetBasicReportOption(), reportInfo);
            }
        }

        /// <summary>
        /// Same checks as printing but with preview rights; it also lets the BeforePreviewDocument
        /// script decide whether preview, print and export are allowed. The args object is stored
        /// in reportInfo.Tag because CheckBeforePrint and CheckBeforeExport read it later from
        /// there; Tag must be set before the preview window can raise those checks.
        /// </summary>
        void PreviewDocument(bool defaultReport)
        {
            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);

            if (docKey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "DR", docKey) > 0)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible(
                            "INV_SALES_DR_PRINTED_PREVIEW",
                            this,
                            Localizer.GetString(BaseStringId.PleaseEnterSupervisorAccessIDAndSupervisorPasswordForPreviewingDocumentAlreadyBeenPrinted))) return;
                    }
                }

                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DR_DOC_REPORT_PREVIEW", this)) return;

                ReportInfo reportInfo = new ReportInfo(
                    Localizer.GetString(DeliveryReturnString.DeliveryReturn, docNo),
                    "INV_SALES_DR_DOC_REPORT_PRINT",
                    "INV_SALES_DR_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "DR";
                reportInfo.DocKey = docKey;
                reportInfo.UpdatePrintCountTableName = "DR";
                reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(docKey, "DR", true, myDBSetting);                              
                reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                myScriptObject.RunMethod("BeforePreviewDocument", new System.Type[] { args.GetType() }, new object[] { args });
                reportInfo.Tag = args;

                // If the script clears AllowPreview, the method ends without showing anything and
                // without a message.
                if (args.AllowPreview)
                {                
                    ReportTool.PreviewReport("Delivery Return Document", myDeliveryReturnListingReport.GetReportDataSource(docKey), myDBSetting, defaultReport, false, myDeliveryReturnListingReport.GetBasicReportOption(), reportInfo);
                }                
            }
        }

        /// <summary>
        /// Called from the preview window before printing. It refuses when the script disallowed
        /// printing, then requires the printed-document print right if the document already has a
        /// print count above zero. It casts Tag directly, so it only works for ReportInfo objects
        /// prepared by PreviewDocument.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "DR", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible(
                        "INV_SALES_DR_PRINTED_PRINT",
                        this,
                        Localizer.GetString(BaseStringId.PleaseEnterSupervisorAccessIDAndSupervisorPasswordForPrintingDocumentAlreadyBeenPrinted))) return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Export counterpart of CheckBeforePrint, using AllowExport and the printed-document
        /// export right.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "DR", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible(
                        "INV_SALES_DR_PRINTED_EXPORT",
                        this,
                        Localizer.GetString(BaseStringId.PleaseEnterSupervisorAccessIDAndSupervisorPasswordForExportingDocumentAlreadyBeenPrinted))) return false;
                }
            }

            return true;
        }
        
        /// <summary>
        /// Shows the modal find dialog over this form, sharing the form's command object; the
        /// dialog is disposed when it closes.
        /// </summary>
        void Find()
        {
            using (FormDeliveryReturnFind form = new FormDeliveryReturnFind(myDeliveryReturnCmd))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Reloads with the current column choice, so a grid that once asked for all columns keeps
        /// getting them.
        /// </summary>
        void RefreshGrid()
        {
            this.SetupDataSource(myLoadAllColumns);
        }

        /// <summary>
        /// With the express edition, the listing report is printed directly. Otherwise the user
        /// picks a report type: index 0 prints the listing, index 1 the detail listing, and any
        /// other index does nothing.
        /// </summary>
        void GeneralPrint()
        {
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
            {
                CommandCenter.PrintDRListing();
            }
            else
            {
                int index = FormSelectListingReportType.SelectListingReportType(new string[]
                {
                    Localizer.GetString(DeliveryReturnStringId.Code_BatchPrintDeliveryReturn_PrintDeliveryReturnListing),
                    Localizer.GetString(DeliveryReturnStringId.Code_PrintDeliveryReturnDetailListing),
                });

                if (index == 0)
                {
                    CYDETOR.TelroNex.Controller.CommandCenter.PrintDRListing();
                }
                else if (index == 1)
                {
                    CYDETOR.TelroNex.Controller.CommandCenter.PrintDRDetailListing();
                }
            }
        }

        /// <summary>
        /// Loads data only the first time the grid panel is shown. For example, show=true with no
        /// table loads; a later false then true only toggles visibility and keeps the existing
        /// table.
        /// </summary>
        void ShowAllRecords(bool show)
        {
            this.panelGrid.Visible = show;
            if (this.panelGrid.Visible && this.myCmdDataTable == null)
            {
                this.SetupDataSource(this.myLoadAllColumns);
            }
        }

        /// <summary>
        /// Returns the focused document's key and fills docNo, or returns -1. If the loaded columns
        /// lack DocNo, docNo becomes a placeholder; for key 42 it is "(Internal DocKey=42)". A
        /// negative row handle also shows a "not selected" message, while a null row returns -1
        /// silently.
        /// </summary>
        long GetSelectedDocKey(ref string docNo)
        {
            if (deliveryReturnGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow dr = deliveryReturnGrid1.GetFocusedDataRow();
                if (dr != null)
                {
                    if (dr.Table.Columns.Contains("DocNo"))
                    {
                        docNo = dr["DocNo"].ToString();
                    }
                    else
                    {
                        docNo = "(Internal DocKey=" + dr["DocKey"].ToString() + ")";
                    }
                    return CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                AppMessage.ShowMessage(this, Localizer.GetString(DeliveryReturnStringId.ErrorMessage_RecordDoesNotSelected));
                return -1;
            }

        }

        /// <summary>
        /// Keeps the grid in step with documents saved or deleted elsewhere. It bails out when no
        /// table is bound or the table has no primary key, because Rows.Find needs one. Only the
        /// first row of the "Master" table is used.
        /// </summary>
        void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable dt = (DataTable)deliveryReturnGrid1.DataSource;
            if (dt == null || dt.PrimaryKey.Length == 0) return;
            DataTable dataTable = ds.Tables["Master"];
            long dockey = CYDETOR.Data.Convert.ToInt64(dataTable.Rows[0]["DocKey"]);
            DataRow dbr = dt.Rows.Find(dockey);
            // Update: the matching row is reused or a new one is created, only columns present in
            // both tables are copied, and a detached new row is added. Transfer-from data for that
            // key is then regenerated and the grid focus is moved to the row.
            if (action == AsyncDataSetUpdateAction.Update)
            {
                if (dbr == null) dbr = dt.NewRow();
                foreach (DataColumn dc in dbr.Table.Columns)
                {
                    int idx = dataTable.Columns.IndexOf(dc.ColumnName);
                    if (idx >= 0)
                    {
                        dbr[dc] = dataTable.Rows[0][idx];
                    }
                }

                dbr.EndEdit();
                if (dbr.RowState == DataRowState.Detached) dt.Rows.Add(dbr);

                myDeliveryReturnCmd.GenerateTransferFromForOneDocument(dt, dockey);

                // Searches visible grid rows by DocKey because the grid's row order can differ
                // from the table's.
                for (int i = 0; i < deliveryReturnGrid1.GridView.RowCount; i++)
                {
                    DataRow dr = deliveryReturnGrid1.GridView.GetDataRow(i);
                    if (dr != null && CYDETOR.Data.Convert.ToInt64(dr["DocKey"]) == dockey)
                    {
                        deliveryReturnGrid1.GridView.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else
            {
                // Any other action removes the row; AcceptChanges then commits all pending changes
                // in the table, so the deleted row leaves the table instead of staying marked as
                // deleted.
                if (dbr != null) dbr.Delete();
                dt.AcceptChanges();
            }
        }

        /// <summary>
        /// Opens the designer for the single-document report, the same name used by the print and
        /// preview buttons.
        /// </summary>
        void DesignDocumentStyleReport()
        {
            ReportTool.DesignReport("Delivery Return Document", myDBSetting);
        }

        void DesignDocumentListingStyleReport()
        {
            ReportTool.DesignReport("Delivery Return Listing", myDBSetting);
        }

        void DesignDetailListingReport()
        {
            ReportTool.DesignReport("Delivery Return Detail Listing", myDBSetting);
        }

        /// <summary>
        /// Shows the basic report options, then saves them whatever the user did in the dialog.
        /// </summary>
        void ReportOption()
        {
            FormBasicReportOption.ShowReportOption(myDeliveryReturnCmd.ReportOption);
            myDeliveryReturnCmd.SaveReportOption();
        }
        #endregion

        #region Communication with Other Windows...

        /// <summary>
        /// Loads the document in edit mode through the form's command object. A null result means
        /// it no longer exists; an AppException is shown and the entry form is not opened.
        /// </summary>
        void Edit(long dockey)
        {
            DeliveryReturn aDeliveryReturn = null;
            try
            {
                aDeliveryReturn = myDeliveryReturnCmd.Edit(dockey);
                if (aDeliveryReturn == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(DeliveryReturnStringId.ErrorMessage_RecordDoesNotExist));
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                aDeliveryReturn = null;
            }

            if (aDeliveryReturn != null)
            {
                StartEntryForm(aDeliveryReturn);
            }
        }

        /// <summary>
        /// View-mode counterpart of Edit, with the same handling of missing documents and errors.
        /// </summary>
        void View(long dockey)
        {
            DeliveryReturn dr = null;
            try
            {
                dr = myDeliveryReturnCmd.View(dockey);
                if (dr == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(DeliveryReturnStringId.ErrorMessage_RecordDoesNotExist));
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                dr = null;
            }
            if (dr != null)
            {
                StartEntryForm(dr);
            }
        }

        #endregion

        /// <summary>
        /// Restores the load-data startup setting saved under "DRLoadDataOption.Setting", falling
        /// back to a new default, and reads the show-at-startup flag from the database registry.
        /// Setting Checked can raise CheckedChanged, which writes the same value back. The
        /// initialize script hook runs before the controller is told whether to show records.
        /// </summary>
        private void FormQuotationCmd_Load(object sender, EventArgs e)
        {
            myDeliveryReturnCmd.CmdFormStartupSetting = (CmdFormStartupSetting)PersistenceUtil.LoadUserSetting(string.Format("{0}LoadDataOption.Setting", "DR"));
            if (myDeliveryReturnCmd.CmdFormStartupSetting == null)
                myDeliveryReturnCmd.CmdFormStartupSetting = new CmdFormStartupSetting();
            bool show = DBRegistry.Create(this.myDBSetting).GetBoolean(new RegistryID.CommandFormStartupID.DeliveryReturnCommandFormStartupID());
            this.chkEdtShowAtStartup.Checked = show;
            this.FormInitialize();
            this.myCommandFormController.ShowAll(show);
        }

        /// <summary>
        /// Gives the script a chance to change controls, menus or the grid before data is shown.
        /// </summary>
        void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new System.Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// The grid is detached before the table is cleared and disposed so it does not keep
        /// showing released data. The update callback is removed so the static registry stops
        /// calling this form, and the controller is cleaned up. The OnFormClosed hook runs last, so
        /// by then args.Command returns null.
        /// </summary>
        private void FormDeliveryReturnCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (myCmdDataTable != null)
            {
                deliveryReturnGrid1.DataSource = null;
                myCmdDataTable.Clear();
                myCmdDataTable.Dispose();
                myCmdDataTable = null;
            }

            myDeliveryReturnCmd = null;

            if (myUpdateDataSetDelegate != null)
            {
                DeliveryReturnCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }

            if (myCommandFormController != null)
            {
                myCommandFormController.Cleanup();
                myCommandFormController = null;
            }

            FormClosedEventArgs args = new FormClosedEventArgs(this);
            myScriptObject.RunMethod("OnFormClosed", new System.Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Persists the checkbox state at once to the database registry entry for this form's
        /// startup option.
        /// </summary>
        private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            DBRegistry registry = DBRegistry.Create(this.myDBSetting);
            RegistryID.CommandFormStartupID.DeliveryReturnCommandFormStartupID registryID = new RegistryID.CommandFormStartupID.DeliveryReturnCommandFormStartupID();
            registryID.NewValue = this.chkEdtShowAtStartup.Checked;
            registry.SetValue(registryID);
        }

        /// <summary>
        /// Lets the user edit the saved load-data option. Only an OK result applies the new setting
        /// to the command and reloads the grid with the current column choice.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FormLoadDataOption formLoadDataOption = new FormLoadDataOption(string.Format("{0}LoadDataOption.Setting", "DR")))
            {
                formLoadDataOption.ShowDialog();
                if (formLoadDataOption.DialogResult == DialogResult.OK)
                {
                    myDeliveryReturnCmd.CmdFormStartupSetting = formLoadDataOption.CmdFormStartupSetting;
                    SetupDataSource(myLoadAllColumns);
                }
            }
        }

        /// <summary>
        /// Delegates the group-panel text drawing to a shared helper, passing the "DR" document
        /// type.
        /// </summary>
        private void deliveryReturnGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            GridViewHelper.DrawGroupPanelCommandFormString(sender, e, true, "DR", myDBSetting);
        }

        /// <summary>
        /// Handler for the report-menu item added in InitCommandFormController; shows the document
        /// report control settings for "DR" as a modal dialog.
        /// </summary>
        private void barBtnDocStyleReportControl_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FormDocumentReportControlSetting form = new FormDocumentReportControlSetting(myDBSetting, "DR"))
            {
                form.ShowDialog();
            }
        }
    }
}
