/*
 * Runs the accounts-receivable debit note command window. A grid lists the notes, and buttons,
 * hyperlink labels, keyboard shortcuts and a grid context menu all lead to the same handlers.
 * Those handlers check an access right, read the selected DocKey and open FormARDNEdit in a
 * ThreadForm in New, Edit or View mode, or they delete, preview or print the note. At load, data
 * load, close and before preview, a script object receives event args that carry the database
 * setting, bar manager, panels, grid and form, so scripts can change the window or block preview,
 * print and export. Static methods open documents without an instance and add missing columns to
 * older saved temporary documents before they are edited.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Application;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.Tax;

namespace CYDETOR.TelroNex.ARAP.ARDN {
	/// <summary>
	/// AR Debit Note Command Form
	/// </summary>
	[SingleInstanceThreadForm]
	public class FormARDNCmd : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Database setting passed to the constructor; every data access, registry read, report
		/// call and script event arg in this form uses it.
		/// </summary>
		DBSetting myDBSetting;
		/// <summary>
		/// Script object created under the name "ARDNCommandForm"; RunMethod calls script methods
		/// by name with an explicit argument type list.
		/// </summary>
		private ScriptObject myScriptObject;
		/// <summary>
		/// Gets or creates the login context for the database; its AccessRight gates actions and
		/// its LoginUserID goes into the activity log.
		/// </summary>
		private UserAuthentication myUserAuthentication;

		/// <summary>
		/// Container that owns barManager1 and popupMenu1 and is disposed in Dispose.
		/// </summary>
		private IContainer components;
		/// <summary>
		/// List grid; SelectedDocKey of -1 means no document row is focused, and every per-document
		/// handler tests for it.
		/// </summary>
		private ARDNGrid arDNGrid1;
		private PanelHeader panelHeader1;
		private PreviewButton previewButton;
		private PrintButton printButton;
		private Bar bar1;
		private BarButtonItem barBtnDesignDocumentStyleReport;
		private BarButtonItem barBtnDesignListingStyleReport;
		private BarButtonItem barBtnReportOption;
		private BarButtonItem barBtnDelete;
		private BarButtonItem barBtnEdit;
		private BarButtonItem barBtnPrint;
		private BarButtonItem barBtnRefresh;
		private BarButtonItem barBtnView;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarDockControl barDockControlTop;
		private BarManager barManager1;
		private BarSubItem barMenuReport;
		private PopupMenu popupMenu1;
		private CheckEdit checkEditStartup;
		private HyperLinkEdit lblFind;
		private HyperLinkEdit lblNew;
		private HyperLinkEdit lblPrint;
		private PanelControl panelCmd;
		private PanelControl panelControl1;
		private PanelControl panelGrid;
		private SimpleButton deleteButton;
		private SimpleButton editButton;
		private SimpleButton refreshButton;
		private SimpleButton viewButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelShowGrid;
		private BarButtonItem barBtnNew;
		private BarButtonItem barBtnPreview;

		#region FormEventArgs Classes

		/// <summary>
		/// Events of the FormARDNCmd
		/// </summary>
		public class FormEventArgs
		{
			/// <summary>
			/// Set once by the constructor and exposed read-only, so a script handler gets the
			/// form's live controls and can add to or change them.
			/// </summary>
			private BarManager myBarManager;
			private PanelControl myPanelAction;
			private PanelControl myPanelGrid;
			private GridControl myGridControl;
			private FormARDNCmd myForm;
			private DBSetting myDBSetting;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="dbSetting"></param>
			/// <param name="barManager"></param>
			/// <param name="pnlAction"></param>
			/// <param name="pnlGrid"></param>
			/// <param name="gridControl"></param>
			/// <param name="form"></param>
			public FormEventArgs(DBSetting dbSetting, BarManager barManager, PanelControl pnlAction, PanelControl pnlGrid, GridControl gridControl, FormARDNCmd form) {
				myDBSetting = dbSetting;
				myBarManager = barManager;
				myPanelAction = pnlAction;
				myPanelGrid = pnlGrid;
				myGridControl = gridControl;
				myForm = form;
			}

			/// <summary>
			/// DBSetting
			/// </summary>
			public DBSetting DBSetting {
				get { return myDBSetting; }
			}

			/// <summary>
			/// BarManager
			/// </summary>
			public BarManager BarManager {
				get { return myBarManager; }
			}

			/// <summary>
			/// PanelControl (Action)
			/// </summary>
			public PanelControl PanelAction {
				get { return myPanelAction; }
			}

			/// <summary>
			/// PanelControl (Grid)
			/// </summary>
			public PanelControl PanelGrid {
				get { return myPanelGrid; }
			}

			/// <summary>
			/// GridControl
			/// </summary>
			public GridControl GridControl {
				get { return myGridControl; }
			}

			/// <summary>
			/// FormARDNCmd
			/// </summary>
			public FormARDNCmd Form {
				get { return myForm; }
			}
		}

		/// <summary>
		/// When FormARDNCmd initialize
		/// </summary>
		public class FormInitializeEventArgs : FormEventArgs
		{
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="dbSetting"></param>
			/// <param name="barManager"></param>
			/// <param name="pnlAction"></param>
			/// <param name="pnlGrid"></param>
			/// <param name="gridControl"></param>
			/// <param name="form"></param>
			public FormInitializeEventArgs(DBSetting dbSetting, BarManager barManager, PanelControl pnlAction, PanelControl pnlGrid, GridControl gridControl, FormARDNCmd form) : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form) { }
		}

		/// <summary>
		/// When FormARDNCmd closed
		/// </summary>
		public class FormClosedEventArgs : FormEventArgs
		{
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="dbSetting"></param>
			/// <param name="barManager"></param>
			/// <param name="pnlAction"></param>
			/// <param name="pnlGrid"></param>
			/// <param name="gridControl"></param>
			/// <param name="form"></param>
			public FormClosedEventArgs(DBSetting dbSetting, BarManager barManager, PanelControl pnlAction, PanelControl pnlGrid, GridControl gridControl, FormARDNCmd form) : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form) { }
		}

		/// <summary>
		/// When FormARDNCmd load data
		/// </summary>
		public class FormLoadDataEventArgs : FormEventArgs
		{
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="dbSetting"></param>
			/// <param name="barManager"></param>
			/// <param name="pnlAction"></param>
			/// <param name="pnlGrid"></param>
			/// <param name="gridControl"></param>
			/// <param name="form"></param>
			public FormLoadDataEventArgs(DBSetting dbSetting, BarManager barManager, PanelControl pnlAction, PanelControl pnlGrid, GridControl gridControl, FormARDNCmd form) : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form) { }
		}

		#endregion


 		/// <summary>
		/// Form Constructor
		/// </summary>
		public FormARDNCmd(DBSetting dbSetting)
		{
            // The login context and script object are created before InitializeComponent, so both
            // exist before any designer-wired event can fire.
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "ARDNCommandForm");

			// Creates the controls and wires every event handler; the button setup below must come
			// after it because the buttons do not exist before.
			InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // Preview and print buttons both need the document report type and the database
            // setting before their Preview or Print events can supply a default report.
            previewButton.ReportType = "AR Debit Note Document";
            previewButton.SetDBSetting(myDBSetting);

            printButton.ReportType = "AR Debit Note Document";
            printButton.SetDBSetting(myDBSetting);

            Help.HelpProvider.SetHelpTopic(panelHeader1, "A_R_Debit_Note_Entry.htm");

            // Records in the activity log that the list window was opened, with document type
            // "RD", both key arguments zero and a localized message that includes the login user
            // ID.
            Activity.Log(myDBSetting, "RD", 0L, 0L, Localizer.GetString(ARDNString.OpenedARDNListWindow, myUserAuthentication.LoginUserID), "");
        }


		/// <summary>
		/// Grid setup must come first: Init gives the grid its database setting before its view is
		/// hooked, before settings are restored and before it is filled.
		/// </summary>
		private void FormARDNCmd_Load(object sender, EventArgs e)
		{
            CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { lblNew, lblFind, lblPrint, labelShowGrid });

            arDNGrid1.Init(myDBSetting);
            ((ColumnView)arDNGrid1.GridView).FocusedRowChanged += new FocusedRowChangedEventHandler(gridView1_FocusedRowChanged);
            ((BaseView)arDNGrid1.GridView).DoubleClick += new EventHandler(GridView_DoubleClick);

            // A right mouse press selects the row under the pointer, so context menu actions apply
            // to that row and not to the row focused earlier.
            GridViewUtils.EnableRightMouseDownAsRowSelect(arDNGrid1.GridView);

            // barManager1_QueryShowPopupMenu decides which items this menu shows, or cancels it.
            barManager1.SetPopupContextMenu(arDNGrid1.GridControl, popupMenu1);

            // Restores layout from the file that FormARDNCmd_Closed writes, including the grid's
            // SplitRatio.
            FormSettings.Load("FormARDNCmd.setting", this, false);

            // The registry flag decides whether the grid loads when the window opens; setting the
            // checkbox can raise CheckedChanged, which writes the same value back.
            bool startup = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.CommandFormStartupID.ARDNCommandFormStartupID());
            checkEditStartup.Checked = startup;

            // Fills the grid and flips the panel's visibility the same way labelShowGrid_Click
            // does, then runs OnFormLoadData once the data is in place.
            if (startup) {
                arDNGrid1.FillGrid(false);
                panelGrid.Visible = !panelGrid.Visible;
                FormLoadDataEventArgs eventArgs = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, arDNGrid1.GridControl, this);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
            }
			
			// Applies the report-design access rights now, and registers the method as a listener
			// tied to this form so it runs again when access rights change.
			RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);

            // OnFormInitialize runs last, so scripts see the grid, menus, settings and any startup
            // data already set up.
            FormInitializeEventArgs formInitializeEventArgs = new FormInitializeEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, arDNGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { formInitializeEventArgs.GetType() }, new object[] { formInitializeEventArgs });
        }

        /// <summary>
        /// Saves the grid SplitRatio to the same settings file Load reads, then gives scripts a
        /// last look at the form through OnFormClosed.
        /// </summary>
        private void FormARDNCmd_Closed(object sender, EventArgs e) {
            FormSettings settings = new FormSettings(this);
            settings.Add(arDNGrid1, "SplitRatio");
            settings.Save("FormARDNCmd.setting");

            FormClosedEventArgs eventArgs = new FormClosedEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, arDNGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }

        /// <summary>
        /// All five per-document buttons follow one flag, so with no focused row (SelectedDocKey
        /// -1) edit, view, print, preview and delete are all disabled together.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
		    bool recordFound = (arDNGrid1.SelectedDocKey != -1);
            editButton.Enabled = recordFound;
            viewButton.Enabled = recordFound;
            printButton.Enabled = recordFound;
            previewButton.Enabled = recordFound;
			deleteButton.Enabled = recordFound;
		}

		/// <summary>
		/// Needs the "AR_DN_NEW" right, then creates a blank entity and opens the editor in New
		/// mode on its own ThreadForm; any exception from either step is shown with this form as
		/// owner.
		/// </summary>
		private void labelNewARDN_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_DN_NEW", true)) {
                return;
            }

            try {
                ARDNEntity ardn = ARDNDataAccess.Create(myDBSetting).NewARDN();
                new ThreadForm(typeof(FormARDNEdit).AssemblyQualifiedName, new object[] {ARDNFormAction.New, ardn, myDBSetting}).Show();
            }
            catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
		}

		/// <summary>
		/// Opens the document list modally; the using block disposes it after the dialog closes.
		/// </summary>
		private void labelEditARDN_Click(object sender, EventArgs e) {
            using (FormARDNList form = new FormARDNList(myDBSetting)) {
                form.ShowDialog(this);
            }
		}

        /// <summary>
        /// Prints the debit note listing report, not the document that is selected.
        /// </summary>
        private void labelPrintARDN_Click(object sender, EventArgs e) {
            CommandCenter.PrintARDNListing();
		}

		/// <summary>
		/// Loads data only the first time the grid is shown: with no data source and a hidden
		/// panel, the grid is filled and OnFormLoadData runs. Example: first press fills and shows,
		/// second hides, third shows again without reloading while a data source is still set.
		/// </summary>
		private void labelShowGrid_Click(object sender, EventArgs e) {
			if (arDNGrid1.DataSource == null && !panelGrid.Visible) {
				arDNGrid1.FillGrid(false);
                FormLoadDataEventArgs eventArgs = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, arDNGrid1.GridControl, this);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
			}
			panelGrid.Visible = !panelGrid.Visible;
            // Focusing the grid after showing it makes the arrow keys and the
            // F2/F12/F8/F7/Delete/F5 shortcuts act on the list.
            if (panelGrid.Visible) arDNGrid1.GridControl.Focus();
		}

		/// <summary>
		/// Stores the check state under the same registry ID Load reads, so the next opening of
		/// this window does or does not fill the grid at once.
		/// </summary>
		private void checkEditStartup_CheckedChanged(object sender, EventArgs e) {
			DBRegistry dbReg = DBRegistry.Create(myDBSetting);
			RegistryID.CommandFormStartupID.ARDNCommandFormStartupID id = new RegistryID.CommandFormStartupID.ARDNCommandFormStartupID();
			id.NewValue = checkEditStartup.Checked;
			dbReg.SetValue(id);
		}

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control. Escape,
        /// Insert, F3 and F4 work at any time; each branch returns so a key triggers only one
        /// action.
        /// </summary>
        private void FormARDNCmd_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                Close();
                return;
            }
            if (e.KeyCode == Keys.Insert) {
                labelNewARDN_Click(this, EventArgs.Empty);
                return;
            }
            if (e.KeyCode == Keys.F3) {
                labelEditARDN_Click(this, EventArgs.Empty);
                return;
            }
            if (e.KeyCode == Keys.F4) {
                labelShowGrid_Click(this, EventArgs.Empty);
                return;
            }

            // Document shortcuts apply only while the grid panel is shown; when it is hidden, F7
            // prints the listing instead of the selected document.
            if (panelGrid.Visible) {
                if (e.KeyCode == Keys.F2) {
                    editButton.PerformClick();
                    return;
                }
                if (e.KeyCode == Keys.F12) {
                    viewButton.PerformClick();
                    return;
                }
                if (e.KeyCode == Keys.F8) {
                    previewButton.PerformClick();
                    return;
                }
                if (e.KeyCode == Keys.F7) {
                    printButton.PerformClick();
                    return;
                }
                if (e.KeyCode == Keys.Delete) {
                    deleteButton.PerformClick();
                    return;
                }
                if (e.KeyCode == Keys.F5) {
                    refreshButton.PerformClick();
                    return;
                }
            }
            else {
                if (e.KeyCode == Keys.F7) {
                    labelPrintARDN_Click(this, EventArgs.Empty);
                    return;
                }
            }
        }

        /// <summary>
        /// Only a double-click that hits a data row opens View; double-clicks on headers, the group
        /// panel or blank space do nothing.
        /// </summary>
        private void GridView_DoubleClick(object sender, EventArgs e) {
            if (GridViewUtils.GetGridHitInfo(arDNGrid1.GridView).InRow) {
                viewButton.PerformClick();
            }
        }

        /// <summary>
        /// Ignores every popup except popupMenu1. Over a row all five document items show; over the
        /// empty area below the rows they are hidden, leaving New and Refresh; anywhere else, such
        /// as a column header, the menu is cancelled.
        /// </summary>
        void barManager1_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e) {
            if (!Object.ReferenceEquals(e.Menu, popupMenu1)) {
                return;
            }
            
            GridHitInfo info = GridViewUtils.GetGridHitInfo(arDNGrid1.GridView);
            if (info.InRow) {
                barBtnEdit.Visibility = barBtnView.Visibility = barBtnPreview.Visibility = barBtnPrint.Visibility = barBtnDelete.Visibility = BarItemVisibility.Always;
            }
            else if (info.HitTest == GridHitTest.EmptyRow) {
                barBtnEdit.Visibility = barBtnView.Visibility = barBtnPreview.Visibility = barBtnPrint.Visibility = barBtnDelete.Visibility = BarItemVisibility.Never;
            }
            else {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Routes menu items through the same button clicks and label handler, so the access-right
        /// and selection checks are shared; the label handler ignores its null sender and args.
        /// </summary>
        void popupMenu_ItemClick(object sender, ItemClickEventArgs e) {
            if (e.Item == barBtnNew) {
                this.labelNewARDN_Click(null, null);
            }
            else if (e.Item == barBtnEdit) {
                editButton.PerformClick();
            }
            else if (e.Item == barBtnView) {
                this.viewButton.PerformClick();
            }
            else if (e.Item == barBtnPreview) {
                previewButton.PerformClick();
            }
            else if (e.Item == barBtnPrint) {
                printButton.PerformClick();
            }
            else if (e.Item == barBtnDelete) {
                deleteButton.PerformClick();
            }
            else if (e.Item == barBtnRefresh) {
                refreshButton.PerformClick();
            }
        }

        /// <summary>
        /// Checks the "AR_DN_EDIT" right and the selection first, then loads the note. An exception
        /// from the fiscal-year date check lands in the catch below, and a note with a non-empty
        /// SourceType stays locked unless the registry option allows editing such documents.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_DN_EDIT", true)) {
                return;
            }

            long docKey = arDNGrid1.SelectedDocKey;
            if (docKey == -1) {
                return;
            }

            try {
                ARDNDataAccess dataAccess = ARDNDataAccess.Create(myDBSetting);
                ARDNEntity row = dataAccess.GetARDN(docKey);
                dataAccess.myFiscalYear.CheckTransactionDate(row.DocDate, "ARDN", myDBSetting);
                if (row.SourceType.Length > 0 && !DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource())) {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                    return;
                }
                new ThreadForm(typeof(FormARDNEdit).AssemblyQualifiedName, new object[] { ARDNFormAction.Edit, row, myDBSetting }).Show();
            }
            catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Needs only the "AR_DN_VIEW" right and a selected row; viewing skips the fiscal-year and
        /// SourceType checks that editing applies.
        /// </summary>
        private void viewButton_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_DN_VIEW", true)) {
                return;
            }

            long docKey = arDNGrid1.SelectedDocKey;
            if (docKey == -1) {
                return;
            }

            try {
                ARDNEntity row = ARDNDataAccess.Create(myDBSetting).GetARDN(docKey);
                new ThreadForm(typeof(FormARDNEdit).AssemblyQualifiedName, new object[] { ARDNFormAction.View, row, myDBSetting }).Show();
            }
            catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Nothing is touched until the user confirms. The tax-change confirmation handler is
        /// attached before DeleteARDN so the delete can ask the user through
        /// FormConfirmChangeTaxTrans. After a delete, RecordDeleted is given the key so grids can
        /// drop the row.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_DN_DELETE", true)) {
                return;
            }

            long docKey = arDNGrid1.SelectedDocKey;
            if (docKey == -1) {
                return;
            }

            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteSelectedDNRecord))) {
                try {
                    ARDNDataAccess dataAccess = ARDNDataAccess.Create(myDBSetting);
                    dataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                    // The note is loaded only to read SourceType; the same registry option that
                    // blocks editing notes from another source also blocks deleting them.
                    if (dataAccess.GetARDN(docKey).SourceType.Length > 0 && !DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource())) {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
                        return;
                    }
                    dataAccess.DeleteARDN(docKey);
                    ARDNGrid.RecordDeleted(new long[] { docKey });
                }
                catch (Exception ex) {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        /// <summary>
        /// Reloads with no access-right check and runs OnFormLoadData each time, so scripts see
        /// every reload.
        /// </summary>
        private void refreshButton_Click(object sender, EventArgs e) {
            arDNGrid1.FillGrid(false);
            FormLoadDataEventArgs eventArgs = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, arDNGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }

        #region Document Command

        /// <summary>
        /// Create New Document
        /// </summary>
        /// <param name="dbSetting"></param>
	    public static void NewDocument(DBSetting dbSetting) {
            // Static form of labelNewARDN_Click for callers with no form instance; the login
            // context is fetched per call, and errors are shown with no owner window.
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AR_DN_NEW", true)) {
                return;
            }

            try {
                ARDNEntity ardn = ARDNDataAccess.Create(dbSetting).NewARDN();
                new ThreadForm(typeof(FormARDNEdit).AssemblyQualifiedName, new object[] {ARDNFormAction.New, ardn, dbSetting}).Show();
            }
            catch (Exception ex) {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Edit Document
        /// </summary>
        /// <param name="dbSetting"></param>
        /// <param name="docKey"></param>
        public static void EditDocument(DBSetting dbSetting, long docKey) {
            // Order: access right, load, sales-agent filter, fiscal-year date, SourceType rule,
            // then open. An agent outside the user's filter makes the method return with no
            // message.
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AR_DN_EDIT", true)) {
                return;
            }

            try {
                ARDNDataAccess dataAccess = ARDNDataAccess.Create(dbSetting);
                ARDNEntity row = dataAccess.GetARDN(docKey);
                if (!UserAuthentication.GetOrCreate(dbSetting).FilterAgent.IsValidSalesAgent(row.SalesAgent.ToString())) {
                    return;
                }
                dataAccess.myFiscalYear.CheckTransactionDate(row.DocDate, "ARDN", dbSetting);
                if (row.SourceType.Length > 0 && !DBRegistry.Create(dbSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource())) {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                    return;
                }

                new ThreadForm(typeof(FormARDNEdit).AssemblyQualifiedName, new object[] { ARDNFormAction.Edit, row, dbSetting }).Show();
            }
            catch (Exception ex) {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// View Document
        /// </summary>
        /// <param name="dbSetting"></param>
        /// <param name="docKey"></param>
        public static void ViewDocument(DBSetting dbSetting, long docKey) {
            // Like viewButton_Click, but also returns with no message when the note's sales agent
            // is outside the user's agent filter.
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AR_DN_VIEW", true)) {
                return;
            }

            try {
                ARDNEntity row = ARDNDataAccess.Create(dbSetting).GetARDN(docKey);
                if (!UserAuthentication.GetOrCreate(dbSetting).FilterAgent.IsValidSalesAgent(row.SalesAgent.ToString())) {
                    return;
                }

                new ThreadForm(typeof(FormARDNEdit).AssemblyQualifiedName, new object[] { ARDNFormAction.View, row, dbSetting }).Show();
            }
            catch (Exception ex) {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Edit Temp Document
        /// </summary>
        /// <param name="dbSetting"></param>
        /// <param name="docKey"></param>
        public static void EditTempDocument(DBSetting dbSetting, long docKey) {
            // Loads a saved temporary copy under document type "RD"; a null result shows a
            // record-not-found message. Only DataAccessException is caught here, so other
            // exceptions reach the caller.
            try {
                DataSet ds = TempDocument.Create(dbSetting).Load("RD", docKey);
                if (ds != null) {
                    // Added columns must exist before the entity is built from the DataSet.
                    CheckAndFixDocumentStructure(ds, dbSetting);
                    ARDNEntity row = new ARDNEntity(ds, dbSetting);
                    // Marks the entity as a KIV document for the editor.
                    row.IsKIV = true;
                    ARDNFormAction action;
                    // A header row still in Added state was never saved as a real document, so it
                    // reopens as New; any other state reopens as Edit.
                    if (ds.Tables["ARDN"].Rows[0].RowState == DataRowState.Added) {
                        action = ARDNFormAction.New;
                    }
                    else {
                        action = ARDNFormAction.Edit;
                    }
                    new ThreadForm(typeof(FormARDNEdit).AssemblyQualifiedName, new object[] {action, row, dbSetting}).Show();
                }
                else {
                    AppMessage.ShowMessage(null, Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
                }
            }
            catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Check and Fix old document's DataSet fields
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="dbSetting"></param>
        protected static void CheckAndFixDocumentStructure(DataSet ds, DBSetting dbSetting) {
            // Adds each expected column only when it is missing, so calling it twice changes
            // nothing. Most added columns stay DBNull in existing rows; InclusiveTax,
            // RoundingMethod, SupplyPurchase and TaxRate get values. Both the "ARDN" and "ARDNDTL"
            // tables must exist.
            DBRegistry reg = DBRegistry.Create(dbSetting);
            //AR Debit Note
            if (!(ds.Tables["ARDN"].Columns.Contains("TaxCurrencyTax"))) {
                ds.Tables["ARDN"].Columns.Add("TaxCurrencyTax", typeof(decimal));
            }
            if (!ds.Tables["ARDN"].Columns.Contains("LocalTaxableAmt")) {
                ds.Tables["ARDN"].Columns.Add("LocalTaxableAmt", typeof(decimal));
            }
            if (!ds.Tables["ARDN"].Columns.Contains("TaxCurrencyTaxableAmt")) {
                ds.Tables["ARDN"].Columns.Add("TaxCurrencyTaxableAmt", typeof(decimal));
            }
            if (!ds.Tables["ARDN"].Columns.Contains("Reason")) {
                ds.Tables["ARDN"].Columns.Add("Reason", typeof(string));
            }
            if (!ds.Tables["ARDN"].Columns.Contains("OurInvoiceNo")) {
                ds.Tables["ARDN"].Columns.Add("OurInvoiceNo", typeof(string));
            }
            if (!ds.Tables["ARDN"].Columns.Contains("InclusiveTax")) {
                ds.Tables["ARDN"].Columns.Add("InclusiveTax", typeof(string));
                // Only the first header row gets 'F'; the check keeps an empty header table from
                // throwing on Rows[0].
                if (ds.Tables["ARDN"].Rows.Count > 0) {
                    ds.Tables["ARDN"].Rows[0]["InclusiveTax"] = 'F';
                }
            }
            if (!ds.Tables["ARDN"].Columns.Contains("TaxableAmt")) {
                ds.Tables["ARDN"].Columns.Add("TaxableAmt", typeof(decimal));
            }
            if (!ds.Tables["ARDN"].Columns.Contains("GLTrxID")) {
                ds.Tables["ARDN"].Columns.Add("GLTrxID", typeof(long));
            }
            if (!ds.Tables["ARDN"].Columns.Contains("TaxDate")) {
                ds.Tables["ARDN"].Columns.Add("TaxDate", typeof(DateTime));
            }
            if (!ds.Tables["ARDN"].Columns.Contains("RoundingMethod")) {
                ds.Tables["ARDN"].Columns.Add("RoundingMethod", typeof(int));
                if (ds.Tables["ARDN"].Rows.Count > 0) {
                    // Uses the registry's default rounding method, passed through
                    // GetLatestRoundingMethod, as the value for the older document.
                    ds.Tables["ARDN"].Rows[0]["RoundingMethod"] = Data.DocumentHelper.GetLatestRoundingMethod(reg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.DefaultDocumentRoundingMethod()));
                }
            }
            //AR Debit Note Detail
            if (!ds.Tables["ARDNDTL"].Columns.Contains("TaxPermitNo")) {
                ds.Tables["ARDNDTL"].Columns.Add("TaxPermitNo", typeof(string));
            }
            if (!ds.Tables["ARDNDTL"].Columns.Contains("SupplyPurchase")) {
                ds.Tables["ARDNDTL"].Columns.Add("SupplyPurchase", typeof(string));
                // Every existing detail line is marked 'S', not only the first.
                foreach (DataRow row in ds.Tables["ARDNDTL"].Rows) {
                    row["SupplyPurchase"] = 'S';
                }
            }
            if (!ds.Tables["ARDNDTL"].Columns.Contains("TaxCurrencyTax")) {
                ds.Tables["ARDNDTL"].Columns.Add("TaxCurrencyTax", typeof(decimal));
            }
            if (!ds.Tables["ARDNDTL"].Columns.Contains("LocalTaxableAmt")) {
                ds.Tables["ARDNDTL"].Columns.Add("LocalTaxableAmt", typeof(decimal));
            }
            if (!ds.Tables["ARDNDTL"].Columns.Contains("TaxCurrencyTaxableAmt")) {
                ds.Tables["ARDNDTL"].Columns.Add("TaxCurrencyTaxableAmt", typeof(decimal));
            }
            if (!ds.Tables["ARDNDTL"].Columns.Contains("SourceDtlKey")) {
                ds.Tables["ARDNDTL"].Columns.Add("SourceDtlKey", typeof(long));
            }
            if (!ds.Tables["ARDNDTL"].Columns.Contains("TaxRate")) {
                ds.Tables["ARDNDTL"].Columns.Add("TaxRate", typeof(decimal));
                // Looks up each line's rate from its TaxType code; a code with no tax type stores
                // DBNull instead of failing the load. Example: of two lines, one with a known type
                // gets its rate and one with an unknown type gets DBNull.
                TaxType taxType = TaxType.Create(dbSetting);
                foreach (DataRow row in ds.Tables["ARDNDTL"].Rows) {
                    try {
                        row["TaxRate"] = taxType.GetTaxTypeRate(row["TaxType"].ToString());
                    }
                    catch (TaxTypeNotFoundException) {
                        row["TaxRate"] = DBNull.Value;
                    }
                }
            }
            if (!ds.Tables["ARDNDTL"].Columns.Contains("LocalTaxAdjustment")) {
                ds.Tables["ARDNDTL"].Columns.Add("LocalTaxAdjustment", typeof(decimal));
            }
        }

        #endregion

        /// <summary>
        /// Opens the report designer for the per-document layout; visibility of this item is set by
        /// RefreshDesignReport.
        /// </summary>
        private void barBtnDesignDocumentStyleReport_ItemClick(object sender, ItemClickEventArgs e) {
            ReportTool.DesignReport("AR Debit Note Document", myDBSetting);
        }

        /// <summary>
        /// Opens the report designer for the listing layout, under the same access rule as the
        /// document designer.
        /// </summary>
        private void barBtnDesignListingStyleReport_ItemClick(object sender, ItemClickEventArgs e) {
            ReportTool.DesignReport("AR Debit Note Listing", myDBSetting);
        }

        /// <summary>
        /// SaveReportOption runs right after the option dialog returns, whatever the user did in
        /// it.
        /// </summary>
        private void barBtnReportOption_ItemClick(object sender, ItemClickEventArgs e) {
            ARDebitNoteReportCommand cmd = ARDebitNoteReportCommand.Create(myDBSetting);
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(cmd.ReportOption);
            cmd.SaveReportOption();
        }

		/// <summary>
		/// Hyperlink labels forward to the click handlers, which ignore sender and args, so nulls
		/// are passed.
		/// </summary>
		private void lblNew_OpenLink(object sender, OpenLinkEventArgs e) {
			this.labelNewARDN_Click(null, null);
		}

		private void lblFind_OpenLink(object sender, OpenLinkEventArgs e) {
			this.labelEditARDN_Click(null, null);
		}

		private void lblPrint_OpenLink(object sender, OpenLinkEventArgs e) {
			this.labelPrintARDN_Click(null, null);
		}

        /// <summary>
        /// Checks the selection before the "AR_DN_DOC_REPORT_PREVIEW" right. A null DocNo from the
        /// parameterized query means no ARDN row has that key, and then nothing is shown.
        /// </summary>
        private void previewButton_Preview(object sender, PrintEventArgs e) {
            long docKey = arDNGrid1.SelectedDocKey;
            if (docKey == -1) return;

            if (!myUserAuthentication.AccessRight.IsAccessible("AR_DN_DOC_REPORT_PREVIEW", this)) {
                return;
            }

            try {
                ARDebitNoteReportCommand cmd = ARDebitNoteReportCommand.Create(myDBSetting);
                object docNo = myDBSetting.ExecuteScalar("SELECT DocNo FROM ARDN WHERE DocKey=?", docKey);
                if (docNo != null) {
                    // The title holds the localized document number; the two right codes tell the
                    // preview which rights gate printing and exporting.
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARDNString.ARDN, docNo.ToString()), "AR_DN_DOC_REPORT_PRINT", "AR_DN_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "RD";
                    reportInfo.DocKey = docKey;
                    reportInfo.EmailAndFaxInfo = ARDebitNoteReportCommand.GetEmailAndFaxInfo(docKey, myDBSetting);
                    // Print and export from the preview window go through CheckBeforePrint and
                    // CheckBeforeExport.
                    reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                    // The script can clear AllowPreview, AllowPrint or AllowExport; the args are
                    // kept in Tag so the check methods can read the script's choices later.
                    BeforePreviewDocumentEventArgs eventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                    reportInfo.Tag = eventArgs;

                    if (eventArgs.AllowPreview) {
                        ReportTool.PreviewReport("AR Debit Note Document", cmd.GetReportDataSource(docKey), myDBSetting, e.DefaultReport, false, cmd.ReportOption, reportInfo);
                    }
                }
            }
            catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Reads the script flags from Tag, which only previewButton_Preview sets. When the
        /// printed-document policy is on, a note already printed needs the print right again.
        /// Example: print count 0 returns true; count 2 without the right returns false.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo) {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint) return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "ARDN", reportInfo.DocKey) > 0) {
                    if (!myUserAuthentication.AccessRight.IsAccessible("AR_DN_DOC_REPORT_PRINT", Localizer.GetString(BaseStringId.PrintPrintedDocument))) {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same rule as CheckBeforePrint, using the script's AllowExport flag and the export right.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo) {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport) return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "ARDN", reportInfo.DocKey) > 0) {
                    if (!myUserAuthentication.AccessRight.IsAccessible("AR_DN_DOC_REPORT_EXPORT", Localizer.GetString(BaseStringId.ExportPrintedDocument))) {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Prints directly, with no BeforePreviewDocument script call and no check handlers; the
        /// "AR_DN_DOC_REPORT_PRINT" right and a found DocNo are the only gates.
        /// </summary>
        private void printButton_Print(object sender, PrintEventArgs e) {
            long docKey = arDNGrid1.SelectedDocKey;
            if (docKey == -1) return;

            if (!myUserAuthentication.AccessRight.IsAccessible("AR_DN_DOC_REPORT_PRINT", this)) {
                return;
            }

            try {
                ARDebitNoteReportCommand cmd = ARDebitNoteReportCommand.Create(myDBSetting);
                object docNo = myDBSetting.ExecuteScalar("SELECT DocNo FROM ARDN WHERE DocKey=?", docKey);
                if (docNo != null) {
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARDNString.ARDN, docNo.ToString()), "AR_DN_DOC_REPORT_PRINT", "AR_DN_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "RD";
                    reportInfo.DocKey = docKey;
                    ReportTool.PrintReport("AR Debit Note Document", cmd.GetReportDataSource(docKey), myDBSetting, e.DefaultReport, cmd.ReportOption, reportInfo);
                }
            }
            catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Runs at load and on every access-right change; "TOOLS_RPT_SHOW" shows or hides both
        /// design items together, and the report-option item is never changed here.
        /// </summary>
        public virtual void RefreshDesignReport() {
            bool accessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignDocumentStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(accessible);
            barBtnDesignListingStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(accessible);
        }

        /// <summary>
        /// Drawing of the grid's group panel text is handed to the shared helper with this form's
        /// database setting.
        /// </summary>
        private void arDNGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e) {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }

        /// <summary>
        /// Disposing components also frees barManager1 and popupMenu1, which were created inside
        /// that container.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Builds the controls, applies layout and text from the form's resources and wires the
        /// handlers above. KeyPreview is turned on for FormARDNCmd_KeyDown, and every context menu
        /// button goes to popupMenu_ItemClick.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormARDNCmd));
            this.panelGrid = new PanelControl();
            this.previewButton = new PreviewButton();
            this.arDNGrid1 = new ARDNGrid();
            this.refreshButton = new SimpleButton();
            this.checkEditStartup = new CheckEdit();
            this.viewButton = new SimpleButton();
            this.printButton = new PrintButton();
            this.deleteButton = new SimpleButton();
            this.editButton = new SimpleButton();
            this.panelCmd = new PanelControl();
            this.lblPrint = new HyperLinkEdit();
            this.lblFind = new HyperLinkEdit();
            this.lblNew = new HyperLinkEdit();
            this.labelShowGrid = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.barManager1 = new BarManager(this.components);
            this.bar1 = new Bar();
            this.barMenuReport = new BarSubItem();
            this.barBtnDesignDocumentStyleReport = new BarButtonItem();
            this.barBtnDesignListingStyleReport = new BarButtonItem();
            this.barBtnReportOption = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.barBtnEdit = new BarButtonItem();
            this.barBtnView = new BarButtonItem();
            this.barBtnPrint = new BarButtonItem();
            this.barBtnDelete = new BarButtonItem();
            this.barBtnRefresh = new BarButtonItem();
            this.barBtnNew = new BarButtonItem();
            this.barBtnPreview = new BarButtonItem();
            this.popupMenu1 = new PopupMenu(this.components);
            this.panelControl1 = new PanelControl();
            this.panelHeader1 = new PanelHeader();
            ((ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((ISupportInitialize)(this.checkEditStartup.Properties)).BeginInit();
            ((ISupportInitialize)(this.panelCmd)).BeginInit();
            this.panelCmd.SuspendLayout();
            ((ISupportInitialize)(this.lblPrint.Properties)).BeginInit();
            ((ISupportInitialize)(this.lblFind.Properties)).BeginInit();
            ((ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((ISupportInitialize)(this.barManager1)).BeginInit();
            ((ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.previewButton);
            this.panelGrid.Controls.Add(this.arDNGrid1);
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
            this.previewButton.ReportType = "AR Debit Note Document";
            this.previewButton.Preview += new PrintEventHandler(this.previewButton_Preview);
            // 
            // arDNGrid1
            // 
            resources.ApplyResources(this.arDNGrid1, "arDNGrid1");
            this.arDNGrid1.AutoReload = true;
            this.arDNGrid1.Criteria = null;
            this.arDNGrid1.DataSource = null;
            this.arDNGrid1.MultiSelect = false;
            this.arDNGrid1.Name = "arDNGrid1";
            this.arDNGrid1.ShowDetailField = false;
            this.arDNGrid1.SplitRatio = 0.2162162F;
            this.arDNGrid1.DrawGroupPanelEvent += new CustomDrawEventHandler(this.arDNGrid1_DrawGroupPanelEvent);
            // 
            // refreshButton
            // 
            resources.ApplyResources(this.refreshButton, "refreshButton");
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Click += new EventHandler(this.refreshButton_Click);
            // 
            // checkEditStartup
            // 
            resources.ApplyResources(this.checkEditStartup, "checkEditStartup");
            this.checkEditStartup.Name = "checkEditStartup";
            this.checkEditStartup.Properties.Caption = resources.GetString("checkEditStartup.Properties.Caption");
            this.checkEditStartup.CheckedChanged += new EventHandler(this.checkEditStartup_CheckedChanged);
            // 
            // viewButton
            // 
            resources.ApplyResources(this.viewButton, "viewButton");
            this.viewButton.Name = "viewButton";
            this.viewButton.Click += new EventHandler(this.viewButton_Click);
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.ReportType = "AR Debit Note Document";
            this.printButton.Print += new PrintEventHandler(this.printButton_Print);
            // 
            // deleteButton
            // 
            this.deleteButton.Appearance.ForeColor = ((Color)(resources.GetObject("deleteButton.Appearance.ForeColor")));
            this.deleteButton.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.deleteButton, "deleteButton");
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Click += new EventHandler(this.deleteButton_Click);
            // 
            // editButton
            // 
            resources.ApplyResources(this.editButton, "editButton");
            this.editButton.Name = "editButton";
            this.editButton.Click += new EventHandler(this.editButton_Click);
            // 
            // panelCmd
            // 
            this.panelCmd.BorderStyle = BorderStyles.NoBorder;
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
            this.lblPrint.Properties.Appearance.BackColor = ((Color)(resources.GetObject("lblPrint.Properties.Appearance.BackColor")));
            this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
            this.lblPrint.Properties.BorderStyle = BorderStyles.NoBorder;
            this.lblPrint.Properties.LinkColor = Color.Black;
            this.lblPrint.OpenLink += new OpenLinkEventHandler(this.lblPrint_OpenLink);
            // 
            // lblFind
            // 
            resources.ApplyResources(this.lblFind, "lblFind");
            this.lblFind.Name = "lblFind";
            this.lblFind.Properties.Appearance.BackColor = ((Color)(resources.GetObject("lblFind.Properties.Appearance.BackColor")));
            this.lblFind.Properties.Appearance.Options.UseBackColor = true;
            this.lblFind.Properties.BorderStyle = BorderStyles.NoBorder;
            this.lblFind.Properties.LinkColor = Color.Black;
            this.lblFind.OpenLink += new OpenLinkEventHandler(this.lblFind_OpenLink);
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.EnterMoveNextControl = true;
            this.lblNew.Name = "lblNew";
            this.lblNew.Properties.Appearance.BackColor = ((Color)(resources.GetObject("lblNew.Properties.Appearance.BackColor")));
            this.lblNew.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew.Properties.BorderStyle = BorderStyles.NoBorder;
            this.lblNew.Properties.LinkColor = Color.DarkGoldenrod;
            this.lblNew.OpenLink += new OpenLinkEventHandler(this.lblNew_OpenLink);
            // 
            // labelShowGrid
            // 
            resources.ApplyResources(this.labelShowGrid, "labelShowGrid");
            this.labelShowGrid.Cursor = Cursors.Hand;
            this.labelShowGrid.ForeColor = Color.Black;
            this.labelShowGrid.Name = "labelShowGrid";
            this.labelShowGrid.Click += new EventHandler(this.labelShowGrid_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = Color.FromArgb(56, 115, 250);
            this.label1.Name = "label1";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new Bar[] { this.bar1 });
            this.barManager1.Categories.AddRange(new BarManagerCategory[] { ((BarManagerCategory)(resources.GetObject("barManager1.Categories"))) });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[] {
                this.barBtnEdit,
                this.barBtnView,
                this.barBtnPrint,
                this.barBtnDelete,
                this.barBtnRefresh,
                this.barMenuReport,
                this.barBtnDesignDocumentStyleReport,
                this.barBtnDesignListingStyleReport,
                this.barBtnReportOption,
                this.barBtnNew,
                this.barBtnPreview});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 6;
            this.barManager1.QueryShowPopupMenu += new QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.barMenuReport, true) });
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barMenuReport
            // 
            resources.ApplyResources(this.barMenuReport, "barMenuReport");
            this.barMenuReport.Id = 0;
            this.barMenuReport.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.barBtnDesignDocumentStyleReport),
                new LinkPersistInfo(this.barBtnDesignListingStyleReport),
                new LinkPersistInfo(this.barBtnReportOption, true)});
            this.barMenuReport.MergeOrder = 1;
            this.barMenuReport.Name = "barMenuReport";
            // 
            // barBtnDesignDocumentStyleReport
            // 
            resources.ApplyResources(this.barBtnDesignDocumentStyleReport, "barBtnDesignDocumentStyleReport");
            this.barBtnDesignDocumentStyleReport.Id = 1;
            this.barBtnDesignDocumentStyleReport.Name = "barBtnDesignDocumentStyleReport";
            this.barBtnDesignDocumentStyleReport.ItemClick += new ItemClickEventHandler(this.barBtnDesignDocumentStyleReport_ItemClick);
            // 
            // barBtnDesignListingStyleReport
            // 
            resources.ApplyResources(this.barBtnDesignListingStyleReport, "barBtnDesignListingStyleReport");
            this.barBtnDesignListingStyleReport.Id = 2;
            this.barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
            this.barBtnDesignListingStyleReport.ItemClick += new ItemClickEventHandler(this.barBtnDesignListingStyleReport_ItemClick);
            // 
            // barBtnReportOption
            // 
            resources.ApplyResources(this.barBtnReportOption, "barBtnReportOption");
            this.barBtnReportOption.Id = 3;
            this.barBtnReportOption.Name = "barBtnReportOption";
            this.barBtnReportOption.ItemClick += new ItemClickEventHandler(this.barBtnReportOption_ItemClick);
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
            this.barBtnEdit.CategoryGuid = new Guid("ceec91cf-1f3b-4f47-ae48-c40d0e335840");
            this.barBtnEdit.Id = 0;
            this.barBtnEdit.Name = "barBtnEdit";
            this.barBtnEdit.ItemClick += new ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnView
            // 
            resources.ApplyResources(this.barBtnView, "barBtnView");
            this.barBtnView.CategoryGuid = new Guid("ceec91cf-1f3b-4f47-ae48-c40d0e335840");
            this.barBtnView.Id = 1;
            this.barBtnView.Name = "barBtnView";
            this.barBtnView.ItemClick += new ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnPrint
            // 
            resources.ApplyResources(this.barBtnPrint, "barBtnPrint");
            this.barBtnPrint.CategoryGuid = new Guid("ceec91cf-1f3b-4f47-ae48-c40d0e335840");
            this.barBtnPrint.Id = 2;
            this.barBtnPrint.Name = "barBtnPrint";
            this.barBtnPrint.ItemClick += new ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnDelete
            // 
            resources.ApplyResources(this.barBtnDelete, "barBtnDelete");
            this.barBtnDelete.CategoryGuid = new Guid("ceec91cf-1f3b-4f47-ae48-c40d0e335840");
            this.barBtnDelete.Id = 3;
            this.barBtnDelete.Name = "barBtnDelete";
            this.barBtnDelete.ItemClick += new ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnRefresh
            // 
            resources.ApplyResources(this.barBtnRefresh, "barBtnRefresh");
            this.barBtnRefresh.CategoryGuid = new Guid("ceec91cf-1f3b-4f47-ae48-c40d0e335840");
            this.barBtnRefresh.Id = 4;
            this.barBtnRefresh.Name = "barBtnRefresh";
            this.barBtnRefresh.ItemClick += new ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnNew
            // 
            resources.ApplyResources(this.barBtnNew, "barBtnNew");
            this.barBtnNew.Id = 4;
            this.barBtnNew.Name = "barBtnNew";
            this.barBtnNew.ItemClick += new ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnPreview
            // 
            resources.ApplyResources(this.barBtnPreview, "barBtnPreview");
            this.barBtnPreview.Id = 5;
            this.barBtnPreview.Name = "barBtnPreview";
            this.barBtnPreview.ItemClick += new ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.barBtnNew),
                new LinkPersistInfo(this.barBtnEdit, true),
                new LinkPersistInfo(this.barBtnView),
                new LinkPersistInfo(this.barBtnPreview),
                new LinkPersistInfo(this.barBtnPrint),
                new LinkPersistInfo(this.barBtnDelete),
                new LinkPersistInfo(this.barBtnRefresh, true)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelGrid);
            this.panelControl1.Controls.Add(this.panelCmd);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "A_R_Debit_Note_Entry.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormARDNCmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormARDNCmd";
            this.Closed += new EventHandler(this.FormARDNCmd_Closed);
            this.Load += new EventHandler(this.FormARDNCmd_Load);
            this.KeyDown += new KeyEventHandler(this.FormARDNCmd_KeyDown);
            ((ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((ISupportInitialize)(this.checkEditStartup.Properties)).EndInit();
            ((ISupportInitialize)(this.panelCmd)).EndInit();
            this.panelCmd.ResumeLayout(false);
            this.panelCmd.PerformLayout();
            ((ISupportInitialize)(this.lblPrint.Properties)).EndInit();
            ((ISupportInitialize)(this.lblFind.Properties)).EndInit();
            ((ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((ISupportInitialize)(this.barManager1)).EndInit();
            ((ISupportInitialize)(this.popupMenu1)).EndInit();
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
