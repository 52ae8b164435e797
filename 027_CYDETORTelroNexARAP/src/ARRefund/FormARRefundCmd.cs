/*
 * Runs the command window for AR refunds: a list grid, hyperlinks and shortcut keys for new, find
 * and print, per-row action buttons, a grid context menu, and calls into a script object at fixed
 * points. The constructor resolves the user's authentication and the script object from the
 * database setting. Load prepares the grid, restores saved layout, fills the grid at once only
 * when a registry flag asks for it, then runs the script hooks; closing saves the layout and runs
 * a closing hook. Every row action checks an access right, loads the refund through
 * ARRefundDataAccess, and opens FormARRefundEdit on its own ThreadForm in New, Edit or View mode.
 * Preview and print go through the cash book payment voucher keyed by the refund's CBKey. Static
 * methods let other forms open, edit or view refunds without an instance of this window.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Application;
using CYDETOR.TelroNex.Help;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.RegistryID.CommandFormStartupID;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.ARAP.ARRefund
{
	[SingleInstanceThreadForm]
	public class FormARRefundCmd : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Database setting given to the constructor and passed to every data access, registry,
        /// report, script and activity call made by this form.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting = null;
        /// <summary>
        /// Script object created under the name "ARRefundCommandForm"; its methods are called on
        /// data load, initialization, close and before a document preview.
        /// </summary>
        private ScriptObject myScriptObject = null;
        /// <summary>
        /// Authentication for the database setting; supplies every access-right check and the
        /// LoginUserID used for logging and deleting.
        /// </summary>
        private UserAuthentication myUserAuthentication = null;

        private System.ComponentModel.IContainer components;
        private ARRefundGrid ARRefundGrid1;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignPaymentVoucherReport;
        private DevExpress.XtraBars.BarButtonItem barBtnReportOption;
        private DevExpress.XtraBars.BarButtonItem barBtnDelete;
        private DevExpress.XtraBars.BarButtonItem barBtnEdit;
        private DevExpress.XtraBars.BarButtonItem barBtnPrint;
        private DevExpress.XtraBars.BarButtonItem barBtnRefresh;
        private DevExpress.XtraBars.BarButtonItem barBtnView;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barMenuReport;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraEditors.CheckEdit checkEditStartup;
        private DevExpress.XtraEditors.HyperLinkEdit lblFind;
        private DevExpress.XtraEditors.HyperLinkEdit lblNew;
        private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
        private DevExpress.XtraEditors.PanelControl panelCmd;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraEditors.SimpleButton deleteButton;
        private DevExpress.XtraEditors.SimpleButton editButton;
        private DevExpress.XtraEditors.SimpleButton refreshButton;
        private DevExpress.XtraEditors.SimpleButton viewButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelShowGrid;
        private DevExpress.XtraBars.BarButtonItem barBtnNew;
        private DevExpress.XtraBars.BarButtonItem barBtnPreview;

        /// <summary>
        /// Bundle handed to the script hooks so a script can reach the bar manager, the command
        /// panel, the grid panel, the grid control and the form itself. Values are set once in the
        /// constructor and exposed read-only.
        /// </summary>
        public class FormEventArgs
        {
            DevExpress.XtraBars.BarManager myBarManager = null;
            DevExpress.XtraEditors.PanelControl myPanelAction = null;
            DevExpress.XtraEditors.PanelControl myPanelGrid = null;
            DevExpress.XtraGrid.GridControl myGridControl = null;
            FormARRefundCmd myForm = null;
            DBSetting myDBSetting = null;

            public FormEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormARRefundCmd form)
            {
                this.myDBSetting = dbSetting;
                myBarManager = barManager;
                myPanelAction = pnlAction;
                myPanelGrid = pnlGrid;
                myGridControl = gridControl;
                myForm = form;
            }

            public DBSetting DBSetting
            {
                get
                {
                    return myDBSetting;
                }
            }

            public DevExpress.XtraBars.BarManager BarManager
            {
                get
                {
                    return myBarManager;
                }
            }

            /// <summary>
            /// At every call site in this form the action panel is panelCmd, the panel holding the
            /// New, Find and Print links.
            /// </summary>
            public DevExpress.XtraEditors.PanelControl PanelAction
            {
                get
                {
                    return myPanelAction;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelGrid
            {
                get
                {
                    return myPanelGrid;
                }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get
                {
                    return myGridControl;
                }
            }

            public FormARRefundCmd Form
            {
                get
                {
                    return myForm;
                }
            }

        }

        /// <summary>
        /// The three subclasses add no members and differ only in type; each call site passes that
        /// runtime type in the Type array given to RunMethod along with the script method name.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormARRefundCmd form) : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {
            }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormARRefundCmd form) : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {
            }
        }

        public class FormLoadDataEventArgs : FormEventArgs
        {
            public FormLoadDataEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormARRefundCmd form) : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dbSetting">Database Setting</param>
		public FormARRefundCmd(DBSetting dbSetting)
		{
			// The authentication and script object are created before InitializeComponent, so both
			// exist before any designer-wired handler can run.
			this.myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            myScriptObject = ScriptManager.CreateObject(dbSetting, "ARRefundCommandForm");

			InitializeComponent();

            // Called after InitializeComponent, since it works on the controls that method
            // creates.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // The preview and print buttons each need the database setting before their Preview
            // and Print events are raised.
            this.previewButton.SetDBSetting(myDBSetting);
            this.printButton.SetDBSetting(myDBSetting);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "A_R_Refund_Entry.htm");

            // Records that the list window was opened, under the "RF" document type with both
            // numeric arguments zero and a localized message that includes the login user ID.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(
                myDBSetting, "RF", 0 , 0,
                Localizer.GetString(ARRefundString.OpenedARRefundListWindow, myUserAuthentication.LoginUserID),
                "");
		}

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer's component container, which owns the bar manager and popup menu,
        /// before the base form disposes its controls.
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
        /// Designer-built layout. All row and refresh items of the popup menu share one handler,
        /// popupMenu_ItemClick, while the three report menu items each have their own. Both preview
        /// and print buttons use the "Payment Voucher" report type.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormARRefundCmd));
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.ARRefundGrid1 = new ARRefundGrid();
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditStartup = new DevExpress.XtraEditors.CheckEdit();
            this.viewButton = new DevExpress.XtraEditors.SimpleButton();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.deleteButton = new DevExpress.XtraEditors.SimpleButton();
            this.editButton = new DevExpress.XtraEditors.SimpleButton();
            this.panelCmd = new DevExpress.XtraEditors.PanelControl();
            this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
            this.labelShowGrid = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barMenuReport = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignPaymentVoucherReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnReportOption = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barBtnEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnView = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnNew = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnPreview = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).BeginInit();
            this.panelCmd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.previewButton);
            this.panelGrid.Controls.Add(this.ARRefundGrid1);
            this.panelGrid.Controls.Add(this.refreshButton);
            this.panelGrid.Controls.Add(this.checkEditStartup);
            this.panelGrid.Controls.Add(this.viewButton);
            this.panelGrid.Controls.Add(this.printButton);
            this.panelGrid.Controls.Add(this.deleteButton);
            this.panelGrid.Controls.Add(this.editButton);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.ReportType = "Payment Voucher";
            this.previewButton.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
            // 
            // ARRefundGrid1
            // 
            resources.ApplyResources(this.ARRefundGrid1, "ARRefundGrid1");
            this.ARRefundGrid1.AutoReload = true;
            this.ARRefundGrid1.Criteria = null;
            this.ARRefundGrid1.DataSource = null;
            this.ARRefundGrid1.MultiSelect = false;
            this.ARRefundGrid1.Name = "ARRefundGrid1";
            this.ARRefundGrid1.ShowDetailField = false;
            this.ARRefundGrid1.SplitRatio = 0.2118056F;
            this.ARRefundGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.ARRefundGrid1_DrawGroupPanelEvent);
            // 
            // refreshButton
            // 
            resources.ApplyResources(this.refreshButton, "refreshButton");
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // checkEditStartup
            // 
            resources.ApplyResources(this.checkEditStartup, "checkEditStartup");
            this.checkEditStartup.Name = "checkEditStartup";
            this.checkEditStartup.Properties.Caption = resources.GetString("checkEditStartup.Properties.Caption");
            this.checkEditStartup.CheckedChanged += new System.EventHandler(this.checkEditStartup_CheckedChanged);
            // 
            // viewButton
            // 
            resources.ApplyResources(this.viewButton, "viewButton");
            this.viewButton.Name = "viewButton";
            this.viewButton.Click += new System.EventHandler(this.viewButton_Click);
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.ReportType = "Payment Voucher";
            this.printButton.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);
            // 
            // deleteButton
            // 
            this.deleteButton.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("deleteButton.Appearance.ForeColor")));
            this.deleteButton.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.deleteButton, "deleteButton");
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // editButton
            // 
            resources.ApplyResources(this.editButton, "editButton");
            this.editButton.Name = "editButton";
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // panelCmd
            // 
            this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCmd.Controls.Add(this.lblPrint);
            this.panelCmd.Controls.Add(this.lblFind);
            this.panelCmd.Controls.Add(this.lblNew);
            this.panelCmd.Controls.Add(this.labelShowGrid);
            this.panelCmd.Controls.Add(this.label1);
            resources.ApplyResources(this.panelCmd, "panelCmd");
            this.panelCmd.Name = "panelCmd";
            // 
            // lblPrint
            // 
            resources.ApplyResources(this.lblPrint, "lblPrint");
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPrint.Properties.Appearance.BackColor")));
            this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
            this.lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblPrint.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblPrint.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblPrint_OpenLink);
            // 
            // lblFind
            // 
            resources.ApplyResources(this.lblFind, "lblFind");
            this.lblFind.Name = "lblFind";
            this.lblFind.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblFind.Properties.Appearance.BackColor")));
            this.lblFind.Properties.Appearance.Options.UseBackColor = true;
            this.lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblFind.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblFind.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblFind_OpenLink);
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Name = "lblNew";
            this.lblNew.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.Appearance.BackColor")));
            this.lblNew.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblNew.Properties.LinkColor = System.Drawing.Color.DarkGoldenrod;
            this.lblNew.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblNew_OpenLink);
            // 
            // labelShowGrid
            // 
            resources.ApplyResources(this.labelShowGrid, "labelShowGrid");
            this.labelShowGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelShowGrid.ForeColor = System.Drawing.Color.Black;
            this.labelShowGrid.Name = "labelShowGrid";
            this.labelShowGrid.Click += new System.EventHandler(this.labelShowGrid_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(56, 115, 250);
            this.label1.Name = "label1";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager1.Categories")))});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barBtnEdit,
            this.barBtnView,
            this.barBtnPrint,
            this.barBtnDelete,
            this.barBtnRefresh,
            this.barMenuReport,
            this.barBtnDesignListingStyleReport,
            this.barBtnReportOption,
            this.barBtnDesignPaymentVoucherReport,
            this.barBtnNew,
            this.barBtnPreview});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 6;
            this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuReport, true)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barMenuReport
            // 
            resources.ApplyResources(this.barMenuReport, "barMenuReport");
            this.barMenuReport.Id = 0;
            this.barMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignPaymentVoucherReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReportOption, true)});
            this.barMenuReport.MergeOrder = 1;
            this.barMenuReport.Name = "barMenuReport";
            // 
            // barBtnDesignPaymentVoucherReport
            // 
            resources.ApplyResources(this.barBtnDesignPaymentVoucherReport, "barBtnDesignPaymentVoucherReport");
            this.barBtnDesignPaymentVoucherReport.Id = 3;
            this.barBtnDesignPaymentVoucherReport.Name = "barBtnDesignPaymentVoucherReport";
            this.barBtnDesignPaymentVoucherReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignPaymentVoucherReport_ItemClick);
            // 
            // barBtnDesignListingStyleReport
            // 
            resources.ApplyResources(this.barBtnDesignListingStyleReport, "barBtnDesignListingStyleReport");
            this.barBtnDesignListingStyleReport.Id = 1;
            this.barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
            this.barBtnDesignListingStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignListingStyleReport_ItemClick);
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
            // barBtnEdit
            // 
            resources.ApplyResources(this.barBtnEdit, "barBtnEdit");
            this.barBtnEdit.CategoryGuid = new System.Guid("d32feca1-f1cc-44e3-bd95-fafee511d242");
            this.barBtnEdit.Id = 0;
            this.barBtnEdit.Name = "barBtnEdit";
            this.barBtnEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnView
            // 
            resources.ApplyResources(this.barBtnView, "barBtnView");
            this.barBtnView.CategoryGuid = new System.Guid("d32feca1-f1cc-44e3-bd95-fafee511d242");
            this.barBtnView.Id = 1;
            this.barBtnView.Name = "barBtnView";
            this.barBtnView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnPrint
            // 
            resources.ApplyResources(this.barBtnPrint, "barBtnPrint");
            this.barBtnPrint.CategoryGuid = new System.Guid("d32feca1-f1cc-44e3-bd95-fafee511d242");
            this.barBtnPrint.Id = 2;
            this.barBtnPrint.Name = "barBtnPrint";
            this.barBtnPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnDelete
            // 
            resources.ApplyResources(this.barBtnDelete, "barBtnDelete");
            this.barBtnDelete.CategoryGuid = new System.Guid("d32feca1-f1cc-44e3-bd95-fafee511d242");
            this.barBtnDelete.Id = 3;
            this.barBtnDelete.Name = "barBtnDelete";
            this.barBtnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnRefresh
            // 
            resources.ApplyResources(this.barBtnRefresh, "barBtnRefresh");
            this.barBtnRefresh.CategoryGuid = new System.Guid("d32feca1-f1cc-44e3-bd95-fafee511d242");
            this.barBtnRefresh.Id = 4;
            this.barBtnRefresh.Name = "barBtnRefresh";
            this.barBtnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnNew
            // 
            resources.ApplyResources(this.barBtnNew, "barBtnNew");
            this.barBtnNew.Id = 4;
            this.barBtnNew.Name = "barBtnNew";
            this.barBtnNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnPreview
            // 
            resources.ApplyResources(this.barBtnPreview, "barBtnPreview");
            this.barBtnPreview.Id = 5;
            this.barBtnPreview.Name = "barBtnPreview";
            this.barBtnPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnEdit, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnView),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPreview),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPrint),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnRefresh, true)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelGrid);
            this.panelControl1.Controls.Add(this.panelCmd);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "A_R_Refund_Entry.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormARRefundCmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormARRefundCmd";
            this.Closed += new System.EventHandler(this.FormARRefundCmd_Closed);
            this.Load += new System.EventHandler(this.FormARRefundCmd_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormARRefundCmd_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).EndInit();
            this.panelCmd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Load order matters: the grid is initialized before its GridView events are subscribed,
        /// the popup is attached to the grid control, saved settings are restored, and only then is
        /// data optionally loaded and the scripts told the form is ready.
        /// </summary>
        private void FormARRefundCmd_Load(object sender, System.EventArgs e)
        {
            // Gives the three hyperlinks and the show-grid label hot-tracking behaviour.
            CYDETOR.Controls.Utils.SetHottrackControls(new System.Windows.Forms.Control[] { this.lblNew, this.lblFind, this.lblPrint, this.labelShowGrid });

            ARRefundGrid1.Init(myDBSetting);
            ARRefundGrid1.GridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            ARRefundGrid1.GridView.DoubleClick += new EventHandler(this.GridView_DoubleClick);
            // Right-clicking selects the row under the mouse, so the popup menu's Edit, View,
            // Print and Delete act on the row the user clicked.
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(ARRefundGrid1.GridView);

            barManager1.SetPopupContextMenu(ARRefundGrid1.GridControl, popupMenu1);
            // Reads the same settings file that FormARRefundCmd_Closed writes.
            FormUtils.FormSettings.Load("FormARRefundCmd.setting", this, false);

            // Registry flag behind the startup checkbox; when true, the grid is filled and shown
            // during load instead of waiting for the first show-grid request.
            bool isFillGridOnStart = DBRegistry.Create(this.myDBSetting).GetBoolean(new ARRefundCommandFormStartupID());
            // Setting Checked raises checkEditStartup_CheckedChanged when the value changes, which
            // writes the value just read back to the registry.
            checkEditStartup.Checked = isFillGridOnStart;
            if (isFillGridOnStart)
            {
                ARRefundGrid1.FillGrid(false);
                // Toggles the grid panel's visibility, just as labelShowGrid_Click does after it
                // fills the grid.
                panelGrid.Visible = !panelGrid.Visible;

                FormLoadDataEventArgs e2 = new FormLoadDataEventArgs(myDBSetting, this.barManager1, panelCmd, panelGrid, ARRefundGrid1.GridControl, this);
                // OnFormLoadData runs only when data was actually loaded here; otherwise it runs
                // later from labelShowGrid_Click or refreshButton_Click.
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { e2.GetType() }, new object[] { e2 });
            }

            // Applied once now and registered as a listener, so the design-report items follow
            // later changes in the user's access rights.
            this.RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(this.RefreshDesignReport, this);

            // OnFormInitialize runs on every load, after grid, menus and optional data are ready,
            // whatever the startup flag says.
            FormInitializeEventArgs e3 = new FormInitializeEventArgs(myDBSetting, this.barManager1, panelCmd, panelGrid, ARRefundGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e3.GetType() }, new object[] { e3 });
        }

        private void FormARRefundCmd_Closed(object sender, EventArgs e)
        {
            // Only the grid's SplitRatio is added explicitly to the form settings; the file name
            // matches the one loaded in FormARRefundCmd_Load.
            FormUtils.FormSettings fs = new FormUtils.FormSettings(this);
            fs.Add(ARRefundGrid1, "SplitRatio");
            fs.Save("FormARRefundCmd.setting");

            FormClosedEventArgs e2 = new FormClosedEventArgs(myDBSetting, this.barManager1, panelCmd, panelGrid, ARRefundGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { e2.GetType() }, new object[] { e2 });
        }

        /// <summary>
        /// SelectedDocKey is -1 when no refund row is selected; in that case all five per-row
        /// buttons are disabled, and each handler below checks the key again before acting.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            bool enable = (ARRefundGrid1.SelectedDocKey != -1);

            editButton.Enabled = enable;
            viewButton.Enabled = enable;
            printButton.Enabled = enable;
            previewButton.Enabled = enable;
            deleteButton.Enabled = enable;
        }

        #region File New

        /// <summary>
        /// Not wired by the designer; it is reached from the Insert key, the popup's New item and
        /// the lblNew link. A new entity is created first and opened in New mode; any failure while
        /// creating or opening is shown as an error.
        /// </summary>
        private void labelNewARRefund_Click(object sender, System.EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_RF_NEW", true))
                return;

            try
            {
                ARRefundEntity entity = ARRefundDataAccess.Create(myDBSetting).NewARRefund();
                new ThreadForm(typeof(FormARRefundEdit).AssemblyQualifiedName, ARRefundFormAction.New, entity, myDBSetting).Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
        #endregion

        #region File Find And File Print

        /// <summary>
        /// Opens the find list as a modal dialog owned by this form; the using block disposes it
        /// after it closes.
        /// </summary>
        private void labelEditARRefund_Click(object sender, System.EventArgs e)
        {
            using (FormARRefundList frm = new FormARRefundList(this.myDBSetting))
                frm.ShowDialog(this);
        }

        /// <summary>
        /// Prints the refund listing through the command center, not a single voucher.
        /// </summary>
        private void labelPrintARRefund_Click(object sender, System.EventArgs e)
        {
            CommandCenter.PrintARRefundListing();
        }

        #endregion

        #region File Grid

        /// <summary>
        /// The grid is filled lazily: only on the first reveal, when it has no DataSource and is
        /// hidden, does it load data and run OnFormLoadData. Later toggles just show or hide the
        /// already loaded grid.
        /// </summary>
        private void labelShowGrid_Click(object sender, System.EventArgs e)
        {
            if (ARRefundGrid1.DataSource == null && panelGrid.Visible == false)
            {
                ARRefundGrid1.FillGrid(false);
                FormLoadDataEventArgs e2 = new FormLoadDataEventArgs(myDBSetting, this.barManager1, panelCmd, panelGrid, ARRefundGrid1.GridControl, this);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { e2.GetType() }, new object[] { e2 });
            }

            panelGrid.Visible = !panelGrid.Visible;
            if (panelGrid.Visible)
            {
                // Focus moves into the grid when it is shown so the row-level shortcut keys act on
                // it at once.
                ARRefundGrid1.GridControl.Focus();
            }
        }

        /// <summary>
        /// Stores the checkbox state in the registry; FormARRefundCmd_Load reads it the next time
        /// the window opens.
        /// </summary>
        private void checkEditStartup_CheckedChanged(object sender, System.EventArgs e)
        {
            DBRegistry registry = DBRegistry.Create(this.myDBSetting);
            ARRefundCommandFormStartupID id = new ARRefundCommandFormStartupID();
            id.NewValue = checkEditStartup.Checked;
            registry.SetValue(id);
        }

        #endregion

        #region Form Shortcut Key Event
        /// <summary>
        /// KeyPreview is set, so the form sees these keys before the focused control. Escape,
        /// Insert, F3 and F4 always work; the row keys work only while the grid panel is visible.
        /// F7 means print the selected voucher when the grid is shown, and print the listing when
        /// it is hidden.
        /// </summary>
        private void FormARRefundCmd_KeyDown(object sender, KeyEventArgs e)
		{
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.Insert)
            {
                labelNewARRefund_Click(this, System.EventArgs.Empty);
            }
            else if (e.KeyCode == Keys.F3)
            {
                this.labelEditARRefund_Click(this, System.EventArgs.Empty);
            }
            else if (e.KeyCode == Keys.F4)
            {
                labelShowGrid_Click(this, System.EventArgs.Empty);
            }
            else if (panelGrid.Visible)
            {
                if (e.KeyCode == Keys.F2)
                {
                    // Row actions go through PerformClick, so they follow the same path as the
                    // buttons, including the access checks inside each handler.
                    editButton.PerformClick();
                }
                else if (e.KeyCode == Keys.F12)
                {
                    viewButton.PerformClick();
                }
                else if (e.KeyCode == Keys.F8)
                {
                    previewButton.PerformClick();
                }
                else if (e.KeyCode == Keys.F7)
                {
                    printButton.PerformClick();
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    deleteButton.PerformClick();
                }
                else if (e.KeyCode == Keys.F5)
                {
                    refreshButton.PerformClick();
                }
            }
            else 
            {
                if (e.KeyCode == Keys.F7)
                    this.labelPrintARRefund_Click(this, System.EventArgs.Empty);
            }
        }
        #endregion

        #region Grid DoubleClick

        /// <summary>
        /// Only a double-click that lands on a data row opens the document for viewing; clicks on
        /// headers or empty space do nothing.
        /// </summary>
        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(ARRefundGrid1.GridView);
            if (hitInfo.InRow)
            {
                viewButton.PerformClick();
            }
        }

        #endregion

        #region PopupMenu

        /// <summary>
        /// Shapes the grid context menu before it opens; other menus managed by barManager1 pass
        /// through untouched.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != this.popupMenu1)
            {
                return;
            }

            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(ARRefundGrid1.GridView);
            if (hitInfo.InRow)
            {
                // Over a row, every row action is offered.
                barBtnEdit.Visibility = barBtnView.Visibility = barBtnPreview.Visibility = barBtnPrint.Visibility = barBtnDelete.Visibility = BarItemVisibility.Always;
            }
            else if (hitInfo.HitTest == GridHitTest.EmptyRow)
            {
                // Over the empty area below the rows, only New and Refresh remain, since there is
                // no row to act on.
                barBtnEdit.Visibility = barBtnView.Visibility = barBtnPreview.Visibility = barBtnPrint.Visibility = barBtnDelete.Visibility = BarItemVisibility.Never;
            }
            else
            {
                // Anywhere else in the grid, such as headers or the group panel, the menu is not
                // shown at all.
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Each menu item forwards to the matching link handler or button, so rights checks and
        /// messages live in one place. New is called with null sender and args, which that handler
        /// does not read.
        /// </summary>
        private void popupMenu_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item == this.barBtnNew)
            {
                labelNewARRefund_Click(null, null);
            }
            else if (e.Item == this.barBtnEdit)
            {
                editButton.PerformClick();
            }
            else if (e.Item == this.barBtnView)
            {
                viewButton.PerformClick();
            }
            else if (e.Item == this.barBtnPreview)
            {
                this.previewButton.PerformClick();
            }
            else if (e.Item == this.barBtnPrint)
            {
                printButton.PerformClick();
            }
            else if (e.Item == this.barBtnDelete)
            {
                deleteButton.PerformClick();
            }
            else if (e.Item == this.barBtnRefresh)
            {
                refreshButton.PerformClick();
            }
        }
        #endregion

        #region Action ToolBar

        /// <summary>
        /// Editing proceeds when either AR_RF_EDIT or AR_RF_KNOCK_OFF is granted in the quiet
        /// (false) checks. Only when both fail is AR_RF_EDIT asked again with true, and that result
        /// decides.
        /// </summary>
        private void editButton_Click(object sender, System.EventArgs e)
        {
            bool canEditARRefund = myUserAuthentication.AccessRight.IsAccessible("AR_RF_EDIT", false);
            bool canEditKnockOff = myUserAuthentication.AccessRight.IsAccessible("AR_RF_KNOCK_OFF", false);
            if (!canEditARRefund && !canEditKnockOff && !myUserAuthentication.AccessRight.IsAccessible("AR_RF_EDIT", true))
                return;

            long docKey = ARRefundGrid1.SelectedDocKey;
            if (docKey == (long)-1)
                return;

            try
            {
                ARRefundDataAccess dataAccess = ARRefundDataAccess.Create(myDBSetting);
                ARRefundEntity entity = dataAccess.GetARRefund(docKey);

                // Checks the refund's DocDate against the fiscal year; any exception it raises is
                // shown by the catch below and the edit form is not opened.
                dataAccess.myFiscalYear.CheckTransactionDate(entity.DocDate, "ARRefund", myDBSetting, false);
                // A non-empty SourceType marks a refund created from another source; it can be
                // edited only when the registry option allows edits and deletes of such documents.
                // For example, with SourceType "" the check is skipped and the edit form opens.
                if (entity.SourceType.Length > 0 && !DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                    return;
                }

                new ThreadForm(typeof(FormARRefundEdit).AssemblyQualifiedName, ARRefundFormAction.Edit, entity, myDBSetting).Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Viewing needs only AR_RF_VIEW and a selected row; no fiscal-year or source check is
        /// made, since the form opens in View mode.
        /// </summary>
        private void viewButton_Click(object sender, System.EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_RF_VIEW", true))
                return;

            long docKey = ARRefundGrid1.SelectedDocKey;
            if (docKey == (long)-1)
                return;

            try
            {
                ARRefundEntity entity = ARRefundDataAccess.Create(myDBSetting).GetARRefund(docKey);
                new ThreadForm(typeof(FormARRefundEdit).AssemblyQualifiedName, ARRefundFormAction.View, entity, myDBSetting).Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Deletion order: access right, selected row, user confirmation, load, reconciliation
        /// check, source check, then the delete itself. Any failure after confirmation is reported
        /// and leaves the grid unchanged.
        /// </summary>
        private void deleteButton_Click(object sender, System.EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_RF_DELETE", true))
                return;

            long docKey = ARRefundGrid1.SelectedDocKey;
            if (docKey == (long)-1)
                return;

            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteSelectedRefundRecord)))
            {
                try
                {
                    ARRefundDataAccess AccessObject = ARRefundDataAccess.Create(myDBSetting);
                    // Subscribed before the entity is loaded and deleted, so the data access
                    // object can ask the user through FormConfirmChangeTaxTrans during the delete.
                    AccessObject.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                    ARRefundEntity Entity = AccessObject.GetARRefund(docKey);

                    // Checks the bank reconciliation status of the refund's detail lines; when the
                    // check returns false the delete stops here with no further message from this
                    // handler.
                    if (!BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, Entity.ARRefundDTLTable))
                        return;

                    if (Entity.SourceType.Length > 0 && !DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
                        return;
                    }

                    // The login user ID is passed along with the key to the delete call.
                    AccessObject.DeleteARRefund(docKey, myUserAuthentication.LoginUserID);
                    // Static notification with the deleted key, so grids showing AR refunds can
                    // remove the row.
                    ARRefundGrid.RecordDeleted(new long[] { docKey });
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        /// <summary>
        /// Unlike the show-grid toggle, refresh always reloads the data and then runs
        /// OnFormLoadData again.
        /// </summary>
        private void refreshButton_Click(object sender, System.EventArgs e)
        {
            ARRefundGrid1.FillGrid(false);

            FormLoadDataEventArgs e2 = new FormLoadDataEventArgs(myDBSetting, this.barManager1, panelCmd, panelGrid, ARRefundGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { e2.GetType() }, new object[] { e2 });
        }
        #endregion

        #region public static methods for other form

        /// <summary>
        /// Same flow as labelNewARRefund_Click for callers with no form instance; errors are shown
        /// with a null owner.
        /// </summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AR_RF_NEW", true))
                return;

            try
            {
                ARRefundEntity entity = ARRefundDataAccess.Create(dbSetting).NewARRefund();
                new ThreadForm(typeof(FormARRefundEdit).AssemblyQualifiedName, ARRefundFormAction.New, entity, dbSetting).Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// A broader rights test than editButton_Click: the edit goes ahead if any of four checks
        /// passes, AR_RF_EDIT or AR_RF_KNOCK_OFF asked first with false and then both asked with
        /// true. The fiscal-year and source checks then match the instance handler.
        /// </summary>
        public static void EditDocument(DBSetting dbSetting, long docKey)
        {
            UserAuthentication userAuthentiaction = UserAuthentication.GetOrCreate(dbSetting);

            bool canEditARRefund = userAuthentiaction.AccessRight.IsAccessible("AR_RF_EDIT", false);
            bool canEditKnockOff = userAuthentiaction.AccessRight.IsAccessible("AR_RF_KNOCK_OFF", false);
            if (!canEditARRefund && !canEditKnockOff && 
                !userAuthentiaction.AccessRight.IsAccessible("AR_RF_EDIT", true) &&
                !userAuthentiaction.AccessRight.IsAccessible("AR_RF_KNOCK_OFF", true))
                return;

            try
            {
                ARRefundDataAccess dataAccess = ARRefundDataAccess.Create(dbSetting);
                ARRefundEntity entity = dataAccess.GetARRefund(docKey);

                dataAccess.myFiscalYear.CheckTransactionDate(entity.DocDate, "ARRefund", dbSetting, false);
                if (entity.SourceType.Length > 0 && !DBRegistry.Create(dbSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                    return;
                }

                new ThreadForm(typeof(FormARRefundEdit).AssemblyQualifiedName, ARRefundFormAction.Edit, entity, dbSetting).Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Same as viewButton_Click but driven by a key from the caller, with no check that the key
        /// is not -1.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AR_RF_VIEW", true))
                return;

            try
            {
                ARRefundEntity entity = ARRefundDataAccess.Create(dbSetting).GetARRefund(docKey);
                new ThreadForm(typeof(FormARRefundEdit).AssemblyQualifiedName, ARRefundFormAction.View, entity, dbSetting).Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Reopens a document saved as a temporary "RF" record. Only DataAccessException is caught
        /// here; any other exception reaches the caller.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            try
            {
                System.Data.DataSet ds = TempDocument.Create(dbSetting).Load("RF", docKey);
                if (ds != null)
                {
                    // Columns must be added to the DataSet before ARRefundEntity is built from it.
                    CheckAndFixDocumentStructure(ds);

                    ARRefundEntity entity = new ARRefundEntity(ds, dbSetting);
                    // Marks the entity as coming from the temporary store.
                    entity.IsKIV = true;

                    ARRefundFormAction action;
                    // The header row's state decides the mode: a refund that was never saved has
                    // its ARRefund row in Added state and reopens as New; any other state reopens
                    // as Edit.
                    if (ds.Tables["ARRefund"].Rows[0].RowState == System.Data.DataRowState.Added)
                        action = ARRefundFormAction.New;
                    else
                        action = ARRefundFormAction.Edit;

                    new ThreadForm(typeof(FormARRefundEdit).AssemblyQualifiedName, action, entity, dbSetting).Show();
                }
                else
                    AppMessage.ShowMessage(null, Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Sometimes there is changes in the database structure and the Top Level Doc Structure incomplete
        /// Call this before constructing the Entity
        /// </summary>
        protected static void CheckAndFixDocumentStructure(System.Data.DataSet ds)
        {
            // Each column is added only when absent, so existing columns and their data are kept
            // and repeated calls change nothing. Both the ARRefund and ARRefundDTL tables must
            // already exist in the DataSet, since the collection indexer gives null for a missing
            // table.
            if (!ds.Tables["ARRefund"].Columns.Contains("GLTrxID"))
                ds.Tables["ARRefund"].Columns.Add("GLTrxID", typeof(long));

            // The four bank-charge tax columns belong on the detail table, one row per refund
            // line.
            if (!ds.Tables["ARRefundDTL"].Columns.Contains("BankChargeTaxType"))
                ds.Tables["ARRefundDTL"].Columns.Add("BankChargeTaxType", typeof(string));
            if (!ds.Tables["ARRefundDTL"].Columns.Contains("BankChargeTaxRate"))
                ds.Tables["ARRefundDTL"].Columns.Add("BankChargeTaxRate", typeof(decimal));
            if (!ds.Tables["ARRefundDTL"].Columns.Contains("BankChargeTax"))
                ds.Tables["ARRefundDTL"].Columns.Add("BankChargeTax", typeof(decimal));
            if (!ds.Tables["ARRefundDTL"].Columns.Contains("BankChargeTaxRefNo"))
                ds.Tables["ARRefundDTL"].Columns.Add("BankChargeTaxRefNo", typeof(string));
        }

        #endregion

        #region Design Report

        /// <summary>
        /// Opens the report designer for the "Payment Voucher" report, the same report type used by
        /// the preview and print buttons.
        /// </summary>
        private void barBtnDesignPaymentVoucherReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReportTool.DesignReport("Payment Voucher", myDBSetting);
		}

		private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Opens the report designer for the "AR Refund Listing" report.
			ReportTool.DesignReport("AR Refund Listing", myDBSetting);
		}

		/// <summary>
		/// Shows the basic options dialog on the command's ReportOption, then saves the options
		/// whatever the user did in the dialog.
		/// </summary>
		private void barBtnReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            ARRefundReportCommand command = ARRefundReportCommand.Create(myDBSetting);
			FormBasicReportOption.ShowReportOption(command.ReportOption);
			command.SaveReportOption();
		}
		#endregion

        #region Hyper Link Control OpenLink

        /// <summary>
        /// The three link handlers forward to the shared click handlers with null arguments, so
        /// links, keys and menu items act the same way.
        /// </summary>
        private void lblNew_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            this.labelNewARRefund_Click(null, null);
        }

        private void lblFind_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            this.labelEditARRefund_Click(null, null);
        }

        private void lblPrint_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            this.labelPrintARRefund_Click(null, null);
        }

        #endregion

        #region Preview and Print

        /// <summary>
        /// Previews the cash book payment voucher behind the refund. The selected key is checked
        /// before the access right, so with no row selected nothing is shown and no right is
        /// checked.
        /// </summary>
        private void previewButton_Preview(object sender, PrintEventArgs e)
        {
            long docKey = ARRefundGrid1.SelectedDocKey;
            if (docKey == (long)-1)
                return;

            if (!myUserAuthentication.AccessRight.IsAccessible("AR_RF_DOC_REPORT_PREVIEW", this))
                return;

            try
            {
                ARRefundEntity entity = ARRefundDataAccess.Create(myDBSetting).GetARRefund(docKey);
                ARRefundReportCommand command = ARRefundReportCommand.Create(myDBSetting);
                // The voucher is built by the cash book report command, given the refund report's
                // options.
                CashBookReportCommand reportCommand = CashBookReportCommand.Create(myDBSetting, new CashBookReportCriteria(myDBSetting), command.ReportOption);

                // With the printed-document policy on, a voucher already printed at least once
                // (count above 0 in the "CB" table for the CBKey) also needs GL_CB_PRINTED_PREVIEW
                // before it can be previewed.
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", CYDETOR.Data.Convert.ToInt64(entity.CBKey)) > 0)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.PreviewAttachment)))
                            return;
                    }
                }

                // Print and export inside the preview are governed by the cash book rights named
                // here, not the refund rights.
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashBookString.ReportTitle_CashBookVoucher, entity.DocNo), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
                // Print counts are kept against the cash book entry: the table is "CB" and DocKey
                // is the CBKey, not the refund's own DocKey. CheckBeforePrint and
                // CheckBeforeExport read this key.
                reportInfo.UpdatePrintCountTableName = "CB";
                // Email and fax details are looked up by the refund's DocKey, while the report
                // data itself comes from the CBKey.
                reportInfo.EmailAndFaxInfo = ARRefundReportCommand.GetEmailAndFaxInfo(entity.DocKey, myDBSetting);
                reportInfo.DocKey = CYDETOR.Data.Convert.ToInt64(entity.CBKey);
                reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(this.CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(this.CheckBeforeExport);

                // The script may change the Allow flags on these args; they are kept in
                // reportInfo.Tag so the later print and export checks can honour its decision.
                BeforePreviewDocumentEventArgs scriptArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { scriptArgs.GetType() }, new object[] { scriptArgs });
                reportInfo.Tag = scriptArgs;

                // When the script turns off AllowPreview, the method ends without showing a report
                // or a message.
                if (scriptArgs.AllowPreview)
                    ReportTool.PreviewReport("Payment Voucher", reportCommand.GetPaymentVoucherReportDataSource("Payment Voucher", new long[] { CYDETOR.Data.Convert.ToInt64(entity.CBKey) })
                        , myDBSetting, e.DefaultReport, false, command.ReportOption, reportInfo);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Called through reportInfo when the user prints from the preview. Tag must hold the
        /// BeforePreviewDocumentEventArgs set in previewButton_Preview. The script's AllowPrint
        /// veto is checked first, then, under the printed-document policy, GL_CB_PRINTED_PRINT is
        /// required for a voucher printed before.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                // The DocKey > 0 test skips the print-count lookup when there is no cash book key.
                if (reportInfo.DocKey > 0 && DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PRINT", Localizer.GetString(BaseStringId.PrintAttachment)))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same pattern as CheckBeforePrint for export, using the script's AllowExport flag and
        /// GL_CB_PRINTED_EXPORT.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (reportInfo.DocKey > 0 && DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_EXPORT", Localizer.GetString(BaseStringId.ExportAttachment)))
                        return false;
                }
            }

            return true;
        }

		/// <summary>
		/// Prints the voucher directly by CBKey with email and fax details looked up by refund
		/// DocKey. Unlike preview, no script hook runs and no printed-document check is made in
		/// this handler.
		/// </summary>
		private void printButton_Print(object sender, PrintEventArgs e)
		{
			long docKey = ARRefundGrid1.SelectedDocKey;
			if (docKey == (long)-1)
				return;

            if (!myUserAuthentication.AccessRight.IsAccessible("AR_RF_DOC_REPORT_PRINT", this))
                return;

			try
			{
				ARRefundEntity entity = ARRefundDataAccess.Create(myDBSetting).GetARRefund(docKey);
				ARRefundReportCommand command = ARRefundReportCommand.Create(myDBSetting);
                CashBookReportCommand reportCommand = CashBookReportCommand.Create(myDBSetting, new CashBookReportCriteria(myDBSetting), command.ReportOption);
                reportCommand.PrintPaymentVoucher(CYDETOR.Data.Convert.ToInt64(entity.CBKey), e.DefaultReport, ARRefundReportCommand.GetEmailAndFaxInfo(entity.DocKey, myDBSetting));
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Shows or hides the two design menu items according to TOOLS_RPT_SHOW. It is called on
		/// load and again whenever access rights notify their listeners; the report-option item is
		/// not affected.
		/// </summary>
		public virtual void RefreshDesignReport()
		{
			bool designReport = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
			barBtnDesignPaymentVoucherReport.Visibility = XtraBarsUtils.ToBarItemVisibility(designReport);
			barBtnDesignListingStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(designReport);
		}
		#endregion

        /// <summary>
        /// Group panel text is drawn by the shared grid helper, which receives the database
        /// setting.
        /// </summary>
        private void ARRefundGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }
	}
}
