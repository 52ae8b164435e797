/*
 * Shows debit notes in a grid inside a maximized command window and sends new, edit, view, delete,
 * print, preview, find and report-design actions to a DebitNoteCommand object. Static entry points
 * do the same work for a given document key or number without opening the window. The constructor
 * connects a DocumentCommandFormController to the menu bar, links and buttons, and each action the
 * controller raises runs one of the private handlers here. Those handlers check access rights,
 * read the focused grid row's DocKey and open a FormDebitNoteEntry through StartEntryForm. The
 * grid's DataTable is loaded by SetupDataSource and kept current by UpdateDataSet, which is
 * registered on DebitNoteCommand.DataSetUpdate in the constructor and removed when the form
 * closes. A script object receives OnFormInitialize, OnFormLoadData, BeforePreviewDocument and
 * OnFormClosed calls, carrying the argument classes declared at the top.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
	/// <summary>
	/// The constructor must run fully before Load fires, because the Load handler reads
	/// myDebitNoteCmd and myCommandFormController, which only the constructor sets.
	/// </summary>
	[SingleInstanceThreadForm]
	public class FormDebitNoteCmd : DevExpress.XtraEditors.XtraForm 
	{
        /// <summary>
        /// Base argument handed to script methods. Its properties return the form's own objects,
        /// not snapshots, so a script can change the window's bar manager, panels and grid
        /// directly.
        /// </summary>
        public class FormEventArgs
        {
            /// <summary>
            /// The form that every property below reads from at the moment it is called.
            /// </summary>
            private FormDebitNoteCmd myForm;

            public FormEventArgs(FormDebitNoteCmd form)
            {
                myForm = form;
            }

            /// <summary>
            /// This is read on each access. After FormDebitNoteCmd_FormClosed has run, it returns
            /// null, because that handler clears myDebitNoteCmd before the OnFormClosed script
            /// call.
            /// </summary>
            public DebitNoteCommand Command
            {
                get 
                { 
                    return myForm.myDebitNoteCmd;
                }
            }

            public DevExpress.XtraBars.BarManager BarManager
            {
                get 
                {
                    return myForm.barManager1; 
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelAction
            {
                get { return myForm.panelCmd; }
            }

            public DevExpress.XtraEditors.PanelControl PanelGrid
            {
                get { return myForm.panelGrid; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                // Returns the GridControl inside debitNoteGrid1, which is the control bound to
                // myCmdDataTable.
                get { return myForm.debitNoteGrid1.GridControl; }
            }

            public FormDebitNoteCmd Form
            {
                get { return myForm; }
            }

            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        /// <summary>
        /// Passed to the script's OnFormInitialize from FormInitialize during Load, before the
        /// controller is told whether to show all records.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormDebitNoteCmd form) : base(form)
            { }
        }

        /// <summary>
        /// Passed to OnFormClosed as the last step of the FormClosed handler. By then the grid is
        /// unbound, the command is null and the controller has been cleaned up.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormDebitNoteCmd form) : base(form)
            { }
        }

        /// <summary>
        /// Passed to OnFormLoadData at the end of every SetupDataSource call, whether or not the
        /// load succeeded.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormDebitNoteCmd form, DataTable gridDataTable)
                : base(form)
            {
                // This can be null when the first load threw an AppException. After a later failed
                // load, it is the previously loaded table.
                myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable
            {
                get { return myGridDataTable; }
            }
        }

        /// <summary>
        /// Created in the constructor for "DebitNoteCommandForm". Each script hook is called by
        /// name through RunMethod, with a one-element type array that matches the argument.
        /// </summary>
        private ScriptObject myScriptObject;

        #region ---==== Controls ====---
        /// <summary>
        /// Container for designer-created components such as barManager1. It is released in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private DebitNoteGrid debitNoteGrid1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraEditors.CheckEdit chkEdtShowAtStartup;
        private DevExpress.XtraEditors.HyperLinkEdit lblFind;
        private DevExpress.XtraEditors.HyperLinkEdit lblNew;
        private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
        private DevExpress.XtraEditors.PanelControl panelCmd;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraEditors.SimpleButton simpleButtonEdit;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRefresh;
        private DevExpress.XtraEditors.SimpleButton simpleButtonView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelShowGrid;
        #endregion

		#region ---==== Variables ====---
        /// <summary>
        /// Database context given to the constructor. It is passed on to every command, report,
        /// registry and access-right call the form makes.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Access rights for this DBSetting. The instance handlers pass "this" as the owner when
        /// they check a right, while the static entry points pass true.
        /// </summary>
        protected UserAuthentication myUserAuthentication;
        /// <summary>
        /// Command object used for loading, adding, editing, viewing and deleting. It is set to
        /// null when the form closes.
        /// </summary>
        private DebitNoteCommand myDebitNoteCmd;
        /// <summary>
        /// Supplies the report data source and basic report option for the instance print and
        /// preview handlers. The static versions create their own instance instead.
        /// </summary>
        private DebitNoteListingReport myDebitNoteListingReport;
		/// <summary>
		/// The table bound to debitNoteGrid1. It stays null until SetupDataSource first succeeds,
		/// and is cleared and disposed on close.
		/// </summary>
		private DataTable myCmdDataTable;
        /// <summary>
        /// Turns menu, link and button clicks into calls to the handlers assigned in
        /// InitCommandFormController.
        /// </summary>
        private DocumentCommandFormController myCommandFormController;
        /// <summary>
        /// Starts false and is set to true only by ReloadAllColumns. Nothing here resets it, so
        /// every later refresh keeps loading all columns.
        /// </summary>
        private bool myLoadAllColumns;
        /// <summary>
        /// Holds the exact delegate instance added to DataSetUpdate, so the FormClosed handler can
        /// remove that same instance.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
		#endregion

        /// <summary>
        /// Disposes the designer container only when called with disposing true, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer-generated layout. Besides placing controls, it subscribes ReloadAllColumns, the
        /// group-panel painter, the startup checkbox, both bar items, FormClosed and Load. Those
        /// handlers therefore fire as soon as the form is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDebitNoteCmd));
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.debitNoteGrid1 = new DebitNoteGrid();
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
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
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
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.printButton1);
            this.panelGrid.Controls.Add(this.previewButton1);
            this.panelGrid.Controls.Add(this.debitNoteGrid1);
            this.panelGrid.Controls.Add(this.chkEdtShowAtStartup);
            this.panelGrid.Controls.Add(this.simpleButtonEdit);
            this.panelGrid.Controls.Add(this.simpleButtonDelete);
            this.panelGrid.Controls.Add(this.simpleButtonRefresh);
            this.panelGrid.Controls.Add(this.simpleButtonView);
            resources.ApplyResources(this.panelGrid, "panelGrid");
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
            // debitNoteGrid1
            // 
            resources.ApplyResources(this.debitNoteGrid1, "debitNoteGrid1");
            this.debitNoteGrid1.Name = "debitNoteGrid1";
            this.debitNoteGrid1.ShowTickColumn = true;
            this.debitNoteGrid1.TickColumnFieldName = "";
            this.debitNoteGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.debitNoteGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.debitNoteGrid1_DrawGroupPanelEvent);
            // 
            // chkEdtShowAtStartup
            // 
            resources.ApplyResources(this.chkEdtShowAtStartup, "chkEdtShowAtStartup");
            this.chkEdtShowAtStartup.Name = "chkEdtShowAtStartup";
            this.chkEdtShowAtStartup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.BackColor")));
            this.chkEdtShowAtStartup.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtShowAtStartup.Properties.Caption = resources.GetString("chkEdtShowAtStartup.Properties.Caption");
            this.chkEdtShowAtStartup.CheckedChanged += new System.EventHandler(this.chkEdtShowAtStartup_CheckedChanged);
            // 
            // simpleButtonEdit
            // 
            resources.ApplyResources(this.simpleButtonEdit, "simpleButtonEdit");
            this.simpleButtonEdit.Name = "simpleButtonEdit";
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("simpleButtonDelete.Appearance.ForeColor")));
            this.simpleButtonDelete.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.simpleButtonDelete, "simpleButtonDelete");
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
            this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCmd.Controls.Add(this.label1);
            this.panelCmd.Controls.Add(this.lblFind);
            this.panelCmd.Controls.Add(this.lblPrint);
            this.panelCmd.Controls.Add(this.lblNew);
            this.panelCmd.Controls.Add(this.labelShowGrid);
            resources.ApplyResources(this.panelCmd, "panelCmd");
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
            this.lblFind.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblFind.Properties.Appearance.BackColor")));
            this.lblFind.Properties.Appearance.Options.UseBackColor = true;
            this.lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblFind.Properties.LinkColor = System.Drawing.Color.Black;
            // 
            // lblPrint
            // 
            resources.ApplyResources(this.lblPrint, "lblPrint");
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPrint.Properties.Appearance.BackColor")));
            this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
            this.lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblPrint.Properties.LinkColor = System.Drawing.Color.Black;
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Name = "lblNew";
            this.lblNew.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.Appearance.BackColor")));
            this.lblNew.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblNew.Properties.LinkColor = System.Drawing.Color.DarkGoldenrod;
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
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.barSubItem1, this.barButtonItem1, this.barButtonItem2 });
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 3;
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
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1), new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2) });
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
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 2;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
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
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Debit_Note.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormDebitNoteCmd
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
            this.Name = "FormDebitNoteCmd";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDebitNoteCmd_FormClosed);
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

        #region ---==== Initialization ====---
        /// <summary>
        /// The order matters here: controls must exist before the grid, print buttons and
        /// controller are set up, and myDBSetting must be assigned before InitCommandFormController
        /// reads it.
        /// </summary>
        public FormDebitNoteCmd(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();

            myScriptObject = ScriptManager.CreateObject(dbSetting, "DebitNoteCommandForm");

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            // Tax-change confirmations raised by the command are answered by the shared
            // FormConfirmChangeTaxTrans dialog.
            myDebitNoteCmd = DebitNoteCommand.Create(dbSetting);
            myDebitNoteCmd.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);

			myDebitNoteListingReport = DebitNoteListingReport.Create(dbSetting);

            // The assignment inside the argument stores the delegate in the same statement that
            // registers it. From here on, UpdateDataSet is called for dataset updates under this
            // DBSetting.
            DebitNoteCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
            // Hides the tick column that the designer switched on. Initialize then sets up the
            // grid for this database.
            debitNoteGrid1.ShowTickColumn = false;
			debitNoteGrid1.Initialize (dbSetting);

            // Both buttons use the report name "Debit Note Document", the same name passed to
            // ReportTool in the print and preview methods.
            printButton1.ReportType = "Debit Note Document";
			printButton1.SetDBSetting (myDBSetting);
			previewButton1.ReportType = "Debit Note Document";
			previewButton1.SetDBSetting (myDBSetting);

            // Needs barManager1 and all the link and button controls created by
            // InitializeComponent.
            InitCommandFormController(barManager1);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Debit_Note.htm");

            //Logging Code Start
			DBSetting _DBSetting = myDBSetting;
			string div_Code = "DN";
			long user_Code = 0;           //common logging info
			long doc_Key=0;
			string act_Msg = Localizer.GetString(DebitNoteString.OpenedDebitNoteListWindow,myUserAuthentication.LoginUserID);            //logging message
			string det_Msg = "" ;
            
            // Records that the list window was opened. The document key and user code are passed
            // as 0, so the login user id appears only inside the localized message.
            Activity.Log(_DBSetting, div_Code, doc_Key, user_Code, act_Msg, det_Msg);
			// Logging Code End
       }
        #endregion

        /// <summary>
        /// Every path that opens a debit note ends here. A ThreadForm is given FormDebitNoteEntry's
        /// assembly-qualified name, a constructor signature made from the note's runtime type, and
        /// the note itself as the single argument.
        /// </summary>
        public static void StartEntryForm(DebitNote debitnote)
        {
            ThreadForm threadform;
            threadform = new ThreadForm(typeof(FormDebitNoteEntry).AssemblyQualifiedName, new Type[] { debitnote.GetType() }, new object[] { debitnote });
            threadform.Show();
        }

        #region ---==== Static Method ====---

        /// <summary>
        /// Entry point that needs no open window. It checks "INV_SALES_DN_NEW", creates a fresh
        /// DebitNoteCommand for this call, and shows any AppException from AddNew with no owner
        /// window.
        /// </summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            UserAuthentication userAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            if (!userAuthentication.AccessRight.IsAccessible("INV_SALES_DN_NEW", true))
            {
                return;
            }

            try
            {
                StartEntryForm(DebitNoteCommand.Create(dbSetting).AddNew());
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Loads the note by key through a new command. A null result means no such record and gets
        /// an information message, not an error; an AppException is shown as an error.
        /// </summary>
        public static void ViewDocument(CYDETOR.Data.DBSetting dbSetting, long docKey)
        {
            UserAuthentication userAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            if (!userAuthentication.AccessRight.IsAccessible("INV_SALES_DN_VIEW", true))
            {
                return;
            }

            try
            {
                DebitNote debitnote = DebitNoteCommand.Create(dbSetting).View(docKey);
                if (debitnote == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(DebitNoteStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(debitnote);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Looks up the DocKey for a DocNo in table DN. A null scalar means no row matched, so an
        /// error is shown and nothing else runs. The unboxing cast expects the key to come back as
        /// a 64-bit integer, and the view right is checked afterwards in the key overload.
        /// </summary>
        public static void ViewDocument(CYDETOR.Data.DBSetting dbSetting, string docNo)
        {
            object val = dbSetting.ExecuteScalar("SELECT DocKey FROM DN WHERE DocNo=?", docNo);
            if (val == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(DebitNoteStringId.ErrorMessage_UnableToViewDebitNote, docNo));
                return;
            }
            long docKey = (long)val;
            ViewDocument(dbSetting, docKey);
        }

        /// <summary>
        /// Prints one note with up to two gates. The first is the document print right. The second
        /// applies when the printed-document access option is on and the note's print count in DN
        /// is above zero, and requires "INV_SALES_DN_PRINTED_PRINT" as well.
        /// </summary>
        public static void PrintDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            UserAuthentication userAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            if (!userAuthentication.AccessRight.IsAccessible("INV_SALES_DN_DOC_REPORT_PRINT", true))
            {
                return;
            }

            // Example: with the option on and a print count of 2, both rights are needed. With a
            // count of 0, the second check is skipped because && stops evaluating early.
            if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                Data.DocumentHelper.GetDocumentPrintCount(dbSetting, "DN", docKey) > 0 && !userAuthentication.AccessRight.IsAccessible("INV_SALES_DN_PRINTED_PRINT", Localizer.GetString(BaseStringId.ACTION_PRINT)))
            {
                return;
            }

            try
            {
                DebitNoteListingReport debitNoteListingReport = DebitNoteListingReport.Create(dbSetting);
                object docNo = dbSetting.ExecuteScalar("SELECT DocNo FROM DN WHERE DocKey=?", docKey);
                // If no row has this key, the method ends without printing and without a message.
                if (docNo != null)
                {
                    Report.ReportInfo reportInfo = new Report.ReportInfo(Localizer.GetString(DebitNoteString.DebitNote, docNo.ToString()),
"INV_SALES_DN_DOC_REPORT_PRINT", "INV_SALES_DN_DOC_REPORT_EXPORT", "");

                    reportInfo.DocType = "DN";
                    reportInfo.DocKey = docKey;
                    // Uses the same "DN" table that GetDocumentPrintCount reads above.
                    reportInfo.UpdatePrintCountTableName = "DN";

                    Report.ReportTool.PrintReport("Debit Note Document",
                        debitNoteListingReport.GetReportDataSource(docKey),
                        dbSetting,
                        useDefaultReport,
                        debitNoteListingReport.GetBasicReportOption(),
                        reportInfo);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Turns a DocNo into a DocKey the same way the view overload does, then defers to the key
        /// overload for the rights checks and printing.
        /// </summary>
        public static void PrintDocument(DBSetting dbSetting, string docNo, bool useDefaultReport)
        {
            object val = dbSetting.ExecuteScalar("SELECT DocKey FROM DN WHERE DocNo=?", docNo);
            if (val == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(DebitNoteStringId.ErrorMessage_UnableToPrintDebitNote, docNo));
                return;
            }
            long docKey = (long)val;
            PrintDocument(dbSetting, docKey, useDefaultReport);
        }

        /// <summary>
        /// Same gates as PrintDocument, using the preview rights. Unlike the instance preview, it
        /// attaches email and fax details but no script hook and no check-before-print or
        /// check-before-export handlers.
        /// </summary>
        public static void PreviewDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            UserAuthentication userAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            if (!userAuthentication.AccessRight.IsAccessible("INV_SALES_DN_DOC_REPORT_PREVIEW", true))
            {
                return;
            }

            if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                Data.DocumentHelper.GetDocumentPrintCount(dbSetting, "DN", docKey) > 0 && !userAuthentication.AccessRight.IsAccessible("INV_SALES_DN_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.ACTION_PREVIEW)))
            {
                return;
            }

            try
            {
                DebitNoteListingReport debitNoteListingReport = DebitNoteListingReport.Create(dbSetting);
                object docNo = dbSetting.ExecuteScalar("SELECT DocNo FROM DN WHERE DocKey=?", docKey);
                if (docNo != null)
                {
                    Report.ReportInfo reportInfo = new Report.ReportInfo(Localizer.GetString(DebitNoteString.DebitNote, docNo.ToString()), 
                    "INV_SALES_DN_DOC_REPORT_PRINT", "INV_SALES_DN_DOC_REPORT_EXPORT", "");

                    reportInfo.DocType = "DN";
                    reportInfo.DocKey = docKey;
                    reportInfo.UpdatePrintCountTableName = "DN";
                    // The true argument and "DN" are passed as they stand, and the result lets the
                    // preview window offer email or fax for this note.
                    reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(docKey, "DN", true, dbSetting);

                    Report.ReportTool.PreviewReport("Debit Note Document",
                        debitNoteListingReport.GetReportDataSource(docKey),
                        dbSetting,
                        useDefaultReport,
                        false,
                        debitNoteListingReport.GetBasicReportOption(),
                        reportInfo);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Translates a DocNo into a key and reuses the key overload. An unknown number shows the
        /// preview-specific error message.
        /// </summary>
        public static void PreviewDocument(DBSetting dbSetting, string docNo, bool useDefaultReport)
        {
            object val = dbSetting.ExecuteScalar("SELECT DocKey FROM DN WHERE DocNo=?", docNo);
            if (val == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(DebitNoteStringId.ErrorMessage_UnableToPreviewDebitNote, docNo));
                return;
            }
            long docKey = (long)val;
            PreviewDocument(dbSetting, docKey, useDefaultReport);
        }

        /// <summary>
        /// Opens a note saved in the command's KIV folder. No access right is checked here. Any
        /// AppException is shown, and when it is an InvalidDocStructureException the stored temp
        /// document is also deleted, so it cannot be reopened.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            try
            {
                DebitNote debitnote = (DebitNote)DebitNoteCommand.Create(dbSetting).LoadFromKIVFolder(docKey);
                if (debitnote == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(DebitNoteStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(debitnote);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                if (ex is InvalidDocStructureException)
                {
                    Common.TempDocument.Delete(dbSetting, docKey);
                }
            }
        }

        #endregion

        #region ---==== Private Method ====---
        /// <summary>
        /// Builds the controller and assigns each of its event slots to a handler in this form. It
        /// then tells the controller which link, button and grid view stand for each action, and
        /// adds one extra button under the report menu for document-style report control settings.
        /// </summary>
        private void InitCommandFormController(DevExpress.XtraBars.BarManager mainMenu)
        {
            // The last argument is true only when the module controller has no ExpressEdition.
            // GeneralPrint checks the same flag to decide whether to offer a choice of listings.
            myCommandFormController = new CYDETOR.TelroNex.Controller.DocumentCommandFormController(myDBSetting, this, mainMenu, !CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has);

            myCommandFormController.NewDocumentEvent = new MethodInvoker(NewDocument);
            myCommandFormController.EditDocumentEvent = new MethodInvoker(EditDocument);
            myCommandFormController.ViewDocumentEvent = new MethodInvoker(ViewDocument);
            myCommandFormController.DeleteDocumentEvent = new MethodInvoker(DeleteDocument);
            myCommandFormController.PrintWithDefaultReportEvent = new CYDETOR.TelroNex.Controller.PrintWithDefaultReportMethodInvoker(PrintDocument);
            myCommandFormController.PreviewWithDefaultReportEvent = new CYDETOR.TelroNex.Controller.PrintWithDefaultReportMethodInvoker(PreviewDocument);
            myCommandFormController.FindEvent = new MethodInvoker(Find);
            myCommandFormController.GeneralPrintEvent = new MethodInvoker(GeneralPrint);
            myCommandFormController.RefreshGridEvent = new MethodInvoker(RefreshGrid);
			myCommandFormController.DesignDetailListingReportEvent = new MethodInvoker(DesignDetailListingReport);
            myCommandFormController.ShowAllRecordsEvent = new CYDETOR.TelroNex.Controller.ShowAllRecordsDelegate(ShowAllRecords);
            myCommandFormController.DesignDocumentStyleReportEvent = new MethodInvoker(DesignDocumentStyleReport);
            myCommandFormController.DesignListingStyleReportEvent = new MethodInvoker(DesignDocumentListingStyleReport);
            myCommandFormController.ReportOptionEvent = new MethodInvoker(ReportOption);

            myCommandFormController.SetNewControl(lblNew);
            myCommandFormController.SetFindControl(lblFind);
            myCommandFormController.SetPrintControl(lblPrint);
            myCommandFormController.SetPreviewWithDefaultReportControl(previewButton1);
            myCommandFormController.SetShowAllControl(labelShowGrid);
            myCommandFormController.SetMainGridView(debitNoteGrid1.GridView);
            myCommandFormController.SetEditDocumentControl(simpleButtonEdit);
            myCommandFormController.SetViewDocumentControl(simpleButtonView);
            myCommandFormController.SetDeleteDocumentControl(simpleButtonDelete);
            myCommandFormController.SetPrintWithDefaultReportControl(printButton1);
            myCommandFormController.SetRefreshGridControl(simpleButtonRefresh);

			// The returned button is configured here: its name, its localized caption and a click
			// handler that opens the report control setting dialog.
			DevExpress.XtraBars.BarButtonItem barBtnReportControlSetting = 
				myCommandFormController.AddBarButtonUnderReportMenu (false);
			barBtnReportControlSetting.Name = "barBtnDocStyleReportControl";
			barBtnReportControlSetting.Caption = Localizer.GetString (DebitNoteStringId.DocumentStyleReportControl);
			barBtnReportControlSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barBtnDocStyleReportControl_ItemClick);

            // Gives the three links and the show-grid label a hot-track look on hover.
            CYDETOR.Controls.Utils.SetHottrackControls(lblNew, lblFind, lblPrint, labelShowGrid);
        }

        /// <summary>
        /// Same as the static NewDocument but uses this form's command object and shows messages
        /// with the form as owner. The entry form opens only when AddNew returned a note and did
        /// not throw.
        /// </summary>
        private void NewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_NEW", this))
            {
                return;
            }

            DebitNote debitnote;
            try
            {
                debitnote = myDebitNoteCmd.AddNew();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                debitnote = null;
            }

            if (debitnote != null)
            {
                StartEntryForm(debitnote);
            }
        }

        /// <summary>
        /// Acts only on a non-negative focused handle; XtraGrid uses negative handles for group
        /// rows and for the state with no focused row. Unlike delete and print, it gives no message
        /// when nothing is selected. A note already printed also needs "INV_SALES_DN_PRINTED_EDIT"
        /// when the printed-document option is on.
        /// </summary>
        private void EditDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_EDIT", this))
            {
                return;
            }

            if (debitNoteGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow focusedRow = debitNoteGrid1.GetFocusedDataRow();
                if (focusedRow != null)
                {
                    long docKey = CYDETOR.Data.Convert.ToInt64(focusedRow["DocKey"]);
                    if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                        Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "DN", docKey) > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.ACTION_EDIT)))
                    {
                        return;
                    }

                    Edit(docKey);
                }
            }
        }

        /// <summary>
        /// Opens the focused note read-only through View. There is no printed-document check here,
        /// because viewing is not gated by print count.
        /// </summary>
        private void ViewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_VIEW", this))
            {
                return;
            }

			if (debitNoteGrid1.GridView.FocusedRowHandle >= 0)
			{
				DataRow focusedRow = debitNoteGrid1.GetFocusedDataRow();
				if (focusedRow != null)
				{
                    long docKey = CYDETOR.Data.Convert.ToInt64(focusedRow["DocKey"]);
					View(docKey);
				}
			}
        }

        /// <summary>
        /// Deletes the focused note. EndEdit runs first so any pending grid edit is committed
        /// before the row is read. GetSelectedDocKey shows the "not selected" message itself, so
        /// this method only tests for -1.
        /// </summary>
        private void DeleteDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_DELETE", this))
            {
                return;
            }

            debitNoteGrid1.EndEdit();

            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                        Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "DN", docKey) > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.ACTION_DELETE)))
                {
                    return;
                }

                // The confirmation text includes the note number, or the "(Internal DocKey=…)"
                // placeholder when the grid has no DocNo column.
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(DebitNoteStringId.ConfirmMessage_DeleteDebitNote, docNo)))
                {
                    try
                    {
                        myDebitNoteCmd.Delete(docKey);
                        // Rows.Find matches on the table's primary key. Row.Delete only marks the
                        // row as deleted; the next AcceptChanges in UpdateDataSet removes it from
                        // the table.
                        DataRow row = myCmdDataTable.Rows.Find(docKey);
                        if (row != null)
                        {
                            row.Delete();
                        }
                        AppMessage.ShowMessage(Localizer.GetString(DebitNoteStringId.ShowMessage_DeletedSuccessfully));
                    }
                    catch (DBConcurrencyException)
                    {
                        // DBConcurrencyException is reported as a missing document, with a fixed
                        // message rather than the exception's own.
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(DebitNoteStringId.ErrorMessage_UnableToFindDocument));
                    }
					catch (CYDETOR.TelroNex.ARAP.ARDN.Exceptions.DeleteARDNException ex)
					{
						AppMessage.ShowErrorMessage (this, ex.Message);
					}
					catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the controller raises PrintWithDefaultReportEvent, with defaultReport chosen
        /// by the controller. The selection is checked before the rights, so with no focused row
        /// the user sees the "not selected" message whatever their rights. The report title uses
        /// the grid's DocNo instead of querying DN.
        /// </summary>
        private void PrintDocument(bool defaultReport)
        {
            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);

            if (docKey > -1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_DOC_REPORT_PRINT", this))
                {
                    return;
                }

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "DN", docKey) > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.ACTION_PRINT)))
                {
                    return;
                }

                Report.ReportInfo reportInfo = new Report.ReportInfo(Localizer.GetString(DebitNoteString.DebitNote, docNo), 
                    "INV_SALES_DN_DOC_REPORT_PRINT", "INV_SALES_DN_DOC_REPORT_EXPORT", "");

                reportInfo.DocType = "DN";
                reportInfo.DocKey = docKey;
                reportInfo.UpdatePrintCountTableName = "DN";

                Report.ReportTool.PrintReport("Debit Note Document",
                    myDebitNoteListingReport.GetReportDataSource(docKey),
                    myDBSetting,
                    defaultReport,
                    myDebitNoteListingReport.GetBasicReportOption(),
                    reportInfo);
            }

        }

        /// <summary>
        /// Like the instance print, plus two extra steps. Check-before handlers are attached for
        /// later print and export from the preview window. The script's BeforePreviewDocument can
        /// cancel the preview by clearing AllowPreview.
        /// </summary>
        private void PreviewDocument(bool defaultReport)
        {
            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);

            if (docKey > -1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_DOC_REPORT_PREVIEW", this))
                {
                    return;
                }

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "DN", docKey) > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.ACTION_PREVIEW)))
                {
                    return;
                }

                Report.ReportInfo reportInfo = new Report.ReportInfo(Localizer.GetString(DebitNoteString.DebitNote, docNo),
                    "INV_SALES_DN_DOC_REPORT_PRINT", "INV_SALES_DN_DOC_REPORT_EXPORT", "");

                reportInfo.DocType = "DN";
                reportInfo.DocKey = docKey;
                reportInfo.UpdatePrintCountTableName = "DN";

                reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(docKey, "DN", true, myDBSetting);
                reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);

                BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                // The arguments must be stored in Tag before the preview opens, because
                // CheckBeforePrint and CheckBeforeExport cast Tag back to
                // BeforePreviewDocumentEventArgs.
                reportInfo.Tag = args;

                if (args.AllowPreview)
                {
                    Report.ReportTool.PreviewReport("Debit Note Document",
                        myDebitNoteListingReport.GetReportDataSource(docKey),
                        myDBSetting,
                        defaultReport,
                        false,
                        myDebitNoteListingReport.GetBasicReportOption(),
                        reportInfo);
                }
            }

        }

        /// <summary>
        /// Called from the preview window before it prints. It returns false when the script
        /// cleared AllowPrint, or when a printed note fails the "INV_SALES_DN_PRINTED_PRINT" check;
        /// otherwise it returns true. The cast requires the Tag set in PreviewDocument.
        /// </summary>
        private bool CheckBeforePrint(Report.ReportInfo reportInfo)
        {
            BeforePreviewDocumentEventArgs args = (BeforePreviewDocumentEventArgs)reportInfo.Tag;
            if (args.AllowPrint == false)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "DN", reportInfo.DocKey) > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.ACTION_PRINT)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Export counterpart of CheckBeforePrint. It reads the script's AllowExport flag and, for
        /// printed notes, requires "INV_SALES_DN_PRINTED_EXPORT".
        /// </summary>
        private bool CheckBeforeExport(Report.ReportInfo reportInfo)
        {
            BeforePreviewDocumentEventArgs args = (BeforePreviewDocumentEventArgs)reportInfo.Tag;
            if (args.AllowExport == false)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "DN", reportInfo.DocKey) > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.ACTION_EXPORT)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows the find dialog modally with this form's command object and disposes the dialog
        /// when it closes.
        /// </summary>
        private void Find()
        {
            using (FormDebitNoteFind findDialog = new FormDebitNoteFind(myDebitNoteCmd))
            {
                findDialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Reloads with the current column mode, so once ReloadAllColumns has run, refreshes keep
        /// fetching all columns.
        /// </summary>
        private void RefreshGrid()
        {
            SetupDataSource(this.myLoadAllColumns);
        }

        /// <summary>
        /// Without an express edition, the user picks a listing type: index 0 prints the debit note
        /// listing and index 1 the detail listing. Any other return value prints nothing.
        /// </summary>
        private void GeneralPrint()
        {
            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
            {
                CYDETOR.TelroNex.Controller.CommandCenter.PrintDNListing();
            }
            else
            {
                int selected = CYDETOR.TelroNex.CommonForms.FormSelectListingReportType.SelectListingReportType(
                    new String[] {Localizer.GetString(DebitNoteStringId.Code_BatchPrintDebitNote_PrintDebitNoteListing),
				    Localizer.GetString(DebitNoteStringId.Code_PrintDebitNoteDetailListing)}); 

                if (selected == 0)
                {
                    CYDETOR.TelroNex.Controller.CommandCenter.PrintDNListing();
                }
                else if (selected == 1)
                {
                    CYDETOR.TelroNex.Controller.CommandCenter.PrintDNDetailListing();
                }
            }
        }

        /// <summary>
        /// Shows or hides the grid panel. Data loads only the first time the panel becomes visible
        /// while myCmdDataTable is null; later shows reuse the loaded table until a refresh.
        /// </summary>
        private void ShowAllRecords(bool show)
        {
            panelGrid.Visible = show;
            if (panelGrid.Visible && myCmdDataTable == null)
            {
                SetupDataSource(this.myLoadAllColumns);
            }
        }

        /// <summary>
        /// Returns the focused row's DocKey and fills docNo for messages and report titles. When
        /// the loaded column set lacks DocNo, a DocKey of 42 yields "(Internal DocKey=42)". A
        /// negative handle shows a "not selected" message and returns -1; a non-negative handle
        /// with no data row returns -1 silently.
        /// </summary>
        private long GetSelectedDocKey(ref string docNo)
        {
            if (debitNoteGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow focusedRow = debitNoteGrid1.GetFocusedDataRow();
                if (focusedRow != null)
                {
                    if (focusedRow.Table.Columns.Contains("DocNo"))
                    {
                        docNo = focusedRow["DocNo"].ToString();
                    }
                    else
                    {
                        docNo = "(Internal DocKey=" + focusedRow["DocKey"].ToString() + ")";
                    }

                    return CYDETOR.Data.Convert.ToInt64(focusedRow["DocKey"]);
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                AppMessage.ShowMessage(this, Localizer.GetString(DebitNoteStringId.ErrorMessage_RecordDoesNotSelected));
                return -1;
            }
        }


        /// <summary>
        /// Called through DataSetUpdate with a dataset whose "Master" table holds the changed note
        /// in its first row. It does nothing when the grid is unbound or the bound table has no
        /// primary key, because Rows.Find needs one.
        /// </summary>
        private void UpdateDataSet(System.Data.DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable gridDataTable = (DataTable)debitNoteGrid1.DataSource;
            if (gridDataTable == null || gridDataTable.PrimaryKey.Length == 0)
            {
                return;
            }

            DataTable masterInfoTable = ds.Tables["Master"];

            long docKey = CYDETOR.Data.Convert.ToInt64(masterInfoTable.Rows[0]["DocKey"]);
            DataRow gridRow = gridDataTable.Rows.Find(docKey);

            // For an update, the existing grid row is reused, or a new row is made when the key is
            // absent. Only the columns whose names exist in both tables are copied. For example, a
            // grid column missing from "Master" keeps its old value, or stays empty on a new row.
            if (action == AsyncDataSetUpdateAction.Update)
            {
                if (gridRow == null)
                {
                    gridRow = gridDataTable.NewRow();
                }

                foreach (DataColumn column in gridRow.Table.Columns)
                {
                    int colIndex = masterInfoTable.Columns.IndexOf(column.ColumnName);
                    if (colIndex >= 0)
                    {
                        gridRow[column] = masterInfoTable.Rows[0][colIndex];
                    }
                }
                gridRow.EndEdit();
                // A newly created row is still detached after EndEdit, so it must be added to the
                // table before the grid can show it.
                if (gridRow.RowState == DataRowState.Detached)
                {
                    gridDataTable.Rows.Add(gridRow);
                }

                // Focuses the first view row whose DocKey matches, so the changed note is
                // selected. If no visible row matches, the focus stays where it was.
                for (int rowIndex = 0; rowIndex < debitNoteGrid1.GridView.RowCount; rowIndex++)
                {
                    DataRow row = debitNoteGrid1.GridView.GetDataRow(rowIndex);
                    if (row != null && CYDETOR.Data.Convert.ToInt64(row["DocKey"]) == docKey)
                    {
                        debitNoteGrid1.GridView.FocusedRowHandle = rowIndex;
                        break;
                    }
                }

            }
            else
            {
                // Any action other than Update is treated as removal.
                if (gridRow != null)
                {
                    gridRow.Delete();
                }
                // AcceptChanges commits the whole table. Rows that DeleteDocument marked as
                // deleted are dropped as well, not just this one.
                gridDataTable.AcceptChanges();
            }
        }

        /// <summary>
        /// Asks the grid for a column list (all columns or the grid's own subset), loads the master
        /// rows through the command, adds month-year values derived from DocDate and binds the
        /// result. On an AppException the old binding stays, and the script still receives
        /// OnFormLoadData with whatever table the field holds.
        /// </summary>
        private void SetupDataSource(bool isLoadAllColumn)
        {
            try
            {
                string sqlColumnList = debitNoteGrid1.BuildSQLColumnList(isLoadAllColumn);

                myCmdDataTable = myDebitNoteCmd.LoadAllMasterData(sqlColumnList, false);
                CommonFunction.GenerateMonthYear(myCmdDataTable, "DocDate");
                debitNoteGrid1.DataSource = myCmdDataTable;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }

            FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, myCmdDataTable);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Raised by the grid when it needs every column. The flag makes later refreshes keep the
        /// full column set.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            this.myLoadAllColumns = true;
            SetupDataSource(true);
        }

        /// <summary>
        /// Opens the designer for "Debit Note Document", the same report name used by the print and
        /// preview methods.
        /// </summary>
        private void DesignDocumentStyleReport()
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Debit Note Document", myDBSetting);
        }

		/// <summary>
		/// Opens the designer for the debit note listing report.
		/// </summary>
		private void DesignDocumentListingStyleReport()
		{
			CYDETOR.TelroNex.Report.ReportTool.DesignReport("Debit Note Listing", myDBSetting);
		}

		/// <summary>
		/// Opens the designer for the debit note detail listing report.
		/// </summary>
		private void DesignDetailListingReport()
		{
			CYDETOR.TelroNex.Report.ReportTool.DesignReport("Debit Note Detail Listing", myDBSetting);
		}

        /// <summary>
        /// Lets the user edit the command's ReportOption, then saves it after the dialog closes
        /// without checking how the dialog was closed.
        /// </summary>
        private void ReportOption()
        {
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myDebitNoteCmd.ReportOption);
            myDebitNoteCmd.SaveReportOption();
        }
		#endregion

		#region Utility Method

        /// <summary>
        /// Opens a note for editing through the command. An AppException is shown and leaves the
        /// note null, so the entry form opens only for a note that actually loaded.
        /// </summary>
        private void Edit(long dockey)
        {
            DebitNote debitNote;

            try
            {
                // retrieve the master information by using Edit method in DebitNoteCommand class.
                debitNote =	myDebitNoteCmd.Edit(dockey);
					
                if (debitNote == null)
                {
                    // if the record doesn't exists, a message will be prompt user.
                    AppMessage.ShowMessage(this, Localizer.GetString(DebitNoteStringId.ErrorMessage_RecordDoesNotExist));
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                debitNote = null;
            }

            if (debitNote != null)
            {
                StartEntryForm(debitNote);
            }
        }

        /// <summary>
        /// Same flow as Edit, but loads the note through the command's View call.
        /// </summary>
        private void View(long dockey)
        {
            DebitNote debitNote;

            try
            {
                // retrieve the master information by using View method in DebitNoteCommand class.
                debitNote = myDebitNoteCmd.View(dockey);
					
                if (debitNote == null)
                {
                    // if the record doesn't exists, a message will be prompt user.
                    AppMessage.ShowMessage(this, Localizer.GetString(DebitNoteStringId.ErrorMessage_RecordDoesNotExist));
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                debitNote = null;
            }

            if (debitNote != null)
            {
                StartEntryForm(debitNote);
            }
        }
		#endregion

		#region ---==== Event method ====---
		/// <summary>
		/// Loads the user's saved startup setting under the key "DNLoadDataOption.Setting" and
		/// falls back to a new default setting when none is returned. Setting Checked can fire
		/// CheckedChanged, which writes the same value back to the registry. The script's
		/// initialize hook runs before the controller's ShowAll is given the startup choice.
		/// </summary>
		private void FormQuotationCmd_Load(object sender, System.EventArgs e)
		{
            myDebitNoteCmd.CmdFormStartupSetting = (CmdFormStartupSetting)PersistenceUtil.LoadUserSetting(
                string.Format("{0}LoadDataOption.Setting", "DN"));
            if (myDebitNoteCmd.CmdFormStartupSetting == null)
            {
                myDebitNoteCmd.CmdFormStartupSetting = new CmdFormStartupSetting();
            }

            bool showAllRecordsAtStartUp = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.CommandFormStartupID.DebitNoteCommandFormStartupID());
            chkEdtShowAtStartup.Checked = showAllRecordsAtStartUp;

            FormInitialize();

            myCommandFormController.ShowAll(showAllRecordsAtStartUp);
		}

        /// <summary>
        /// Gives the script a chance to adjust the form's controls through FormInitializeEventArgs
        /// before any records are shown.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Tears down in this order: unbind the grid, then clear and dispose the table; drop the
        /// command; unregister UpdateDataSet; clean up the controller. The script's OnFormClosed
        /// runs last and sees a null Command.
        /// </summary>
        private void FormDebitNoteCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (myCmdDataTable != null)
            {
                debitNoteGrid1.DataSource = null;
                myCmdDataTable.Clear();
                myCmdDataTable.Dispose();
                myCmdDataTable = null;
            }

            this.myDebitNoteCmd = null;

            if (myUpdateDataSetDelegate != null)
            {
                DebitNoteCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }

            if(myCommandFormController != null)
            {
                myCommandFormController.Cleanup();
                myCommandFormController = null;
            }

            FormClosedEventArgs args = new FormClosedEventArgs(this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Writes the checkbox state to the database registry entry for this window's startup
        /// option on every change, including the one made during Load.
        /// </summary>
        private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            DBRegistry reg = DBRegistry.Create(myDBSetting);

            RegistryID.CommandFormStartupID.DebitNoteCommandFormStartupID id = new RegistryID.CommandFormStartupID.DebitNoteCommandFormStartupID();
            id.NewValue = chkEdtShowAtStartup.Checked;

            reg.SetValue(id);
        }
        #endregion

        /// <summary>
        /// Opens the load-data option dialog with the same setting key that Load reads. On OK, the
        /// new startup setting goes to the command and the grid reloads with the current column
        /// mode.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FormLoadDataOption form = new FormLoadDataOption(
                string.Format("{0}LoadDataOption.Setting", "DN")))
            {
                form.ShowDialog();
                if (form.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    myDebitNoteCmd.CmdFormStartupSetting = form.CmdFormStartupSetting;
                    SetupDataSource(this.myLoadAllColumns);
                }
            }
        }

        /// <summary>
        /// Delegates group panel painting to GridViewHelper with "DN", true and this form's
        /// DBSetting.
        /// </summary>
        private void debitNoteGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            GridViewHelper.DrawGroupPanelCommandFormString(sender, e, true, "DN", myDBSetting);

        }

        /// <summary>
        /// Opens the post-to-GL dialog for "DN" and reloads the grid only when the dialog returns
        /// OK.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FormSalesPostToGL form = new FormSalesPostToGL(myDBSetting, "DN"))
            {
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    SetupDataSource(this.myLoadAllColumns);
                }
            }
        }

		/// <summary>
		/// Shows the document report control setting dialog for "DN" modally. The grid is not
		/// reloaded afterwards.
		/// </summary>
		private void barBtnDocStyleReportControl_ItemClick (object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			using (FormDocumentReportControlSetting reportSetting = new FormDocumentReportControlSetting (myDBSetting, "DN"))
			{
				reportSetting.ShowDialog ();
			}
		}

	}
}
