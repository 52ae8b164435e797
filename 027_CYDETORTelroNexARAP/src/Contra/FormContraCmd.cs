/*
 * Serves as the command window for AR/AP contra documents: it lists them in a ContraGrid and
 * starts new, edit, view, delete, preview and print actions. Hyperlink labels, grid buttons, the
 * right-click menu and shortcut keys all end up in the same handlers. Those handlers share the
 * database setting, user authentication and script object held in fields. Document actions check
 * an access right, read the grid's SelectedDocKey (-1 means no row) and load a ContraEntity
 * through ContraDataAccess. Edit, view and new then open FormContraEdit on a ThreadForm with a
 * ContraFormAction. Load, close and each grid fill call named methods on the script object, so
 * scripts can extend the form.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LocalizedStringTable = CYDETOR.TelroNex.BaseStringId;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.RegistryID.CommandFormStartupID;

namespace CYDETOR.TelroNex.ARAP.Contra {
    [SingleInstanceThreadForm]
    public partial class FormContraCmd : XtraForm
	{
        /// <summary>
        /// Connection settings passed to every data access, registry, report and activity call made
        /// by this form.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Script object for "ARAPContraCommandForm"; it receives OnFormLoadData, OnFormInitialize,
        /// OnFormClosed and BeforePreviewDocument calls from the handlers below.
        /// </summary>
        private ScriptObject myScriptObject;
        /// <summary>
        /// Supplies the login user ID and the access-right checks that guard every document action.
        /// </summary>
        private UserAuthentication myUserAuthentication;

        /// <summary>
        /// Expects a DBSetting; the authentication and script objects are built from it before
        /// InitializeComponent, so both exist before any designer-wired handler can run.
        /// </summary>
        public FormContraCmd(DBSetting dbSetting) {
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "ARAPContraCommandForm");
            InitializeComponent();
            // Runs after InitializeComponent because it works on the controls that the designer
            // code has just created.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // The report type repeats the designer value; SetDBSetting gives the preview button
            // the connection it needs to find reports of that type.
            previewButton.ReportType = "ARAP Contra Document";
            previewButton.SetDBSetting(myDBSetting);

            printButton.ReportType = "ARAP Contra Document";
            printButton.SetDBSetting(myDBSetting);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "A_R_and_A_P_Contra_Entry.htm");
            // Records in the activity log that this user opened the contra list window, tagged
            // with document type "CT".
            Activity.Log(myDBSetting, "CT", 0, 0, Localizer.GetString(ContraString.OpenedARAPContraListWindow, myUserAuthentication.LoginUserID), "");
        } 

        /// <summary>
        /// Gives scripts access to the form's bar manager, command panel, grid panel, grid control,
        /// the form itself and the DB setting; the three subclasses only tell scripts which event
        /// raised them.
        /// </summary>
        public class FormEventArgs {
            private BarManager myBarManager;
            private PanelControl myPanelAction;
            private PanelControl myPanelGrid;
            private DevExpress.XtraGrid.GridControl myGridControl;
            private FormContraCmd myForm;
            private DBSetting myDBSetting;

            public FormEventArgs(DBSetting dbSetting, BarManager barManager, PanelControl pnlAction, PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormContraCmd form) {
                myDBSetting = dbSetting;
                myBarManager = barManager;
                myPanelAction = pnlAction;
                myPanelGrid = pnlGrid;
                myGridControl = gridControl;
                myForm = form;
            }

            public DBSetting DBSetting { get { return myDBSetting; } }
            public BarManager BarManager { get { return myBarManager; } }
            public PanelControl PanelAction { get { return myPanelAction; } }
            public PanelControl PanelGrid { get { return myPanelGrid; } }
            public DevExpress.XtraGrid.GridControl GridControl { get { return myGridControl; } }
            public FormContraCmd Form { get { return myForm; } }
        }

        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(DBSetting dbSetting, BarManager barManager, PanelControl pnlAction, PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormContraCmd form) :
                base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form) { }
        }
        public class FormClosedEventArgs : FormEventArgs {
            public FormClosedEventArgs(DBSetting dbSetting, BarManager barManager, PanelControl pnlAction, PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormContraCmd form) :
              base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form) { }
        }
        public class FormLoadDataEventArgs : FormEventArgs {
            public FormLoadDataEventArgs(DBSetting dbSetting, BarManager barManager, PanelControl pnlAction, PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormContraCmd form) :
              base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form) { }
        }
        
        /// <summary>
        /// Order matters here: the grid must be initialised before its view events are hooked and
        /// before it can be filled, and the script's OnFormInitialize runs last so scripts see the
        /// finished form.
        /// </summary>
        private void FormContraCmd_Load(object sender, EventArgs e) {
            CYDETOR.Controls.Utils.SetHottrackControls(lblNew, lblFind, lblPrint, labelShowGrid);

            contraGrid1.Init(myDBSetting);
            contraGrid1.GridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gridView1_FocusedRowChanged);
            contraGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);
            // Right-clicking a row focuses it first, so the popup menu actions read the row under
            // the mouse through SelectedDocKey.
            GridViewUtils.EnableRightMouseDownAsRowSelect(contraGrid1.GridView);

            barManager1.SetPopupContextMenu(contraGrid1.GridControl, popupMenu1);
            // Restores saved form settings, such as the SplitRatio that FormContraCmd_Closed
            // saves.
            FormSettings.Load("FormContraCmd.setting", this, false);
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            // A per-database registry flag decides whether the grid is filled and shown at once or
            // waits for the show-grid label or F4.
            bool showGridAtStartup = registry.GetBoolean(new ARAPContraCommandFormStartupID());
            checkEditStartup.Checked = showGridAtStartup;
            if (showGridAtStartup) {
                contraGrid1.FillGrid(false);
                // Flips the grid panel's visibility right after filling, the same toggle
                // labelShowGrid_Click uses, so at startup the filled list is displayed without a
                // click.
                panelGrid.Visible = !panelGrid.Visible;
                
                FormLoadDataEventArgs formLoadDataArgs = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, contraGrid1.GridControl, this);
                // Each grid fill is followed by OnFormLoadData, letting scripts adjust the freshly
                // loaded grid.
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { formLoadDataArgs.GetType() }, new object[] { formLoadDataArgs });
            }

            RefreshDesignReport();
            // Registers RefreshDesignReport with this form as owner, so the report-design items
            // are shown or hidden again whenever access rights change.
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);

            FormInitializeEventArgs formInitializeArg = new FormInitializeEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, contraGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { formInitializeArg.GetType()}, new object[] { formInitializeArg });
        }
        
        /// <summary>
        /// Saves the grid's SplitRatio before scripts get OnFormClosed, so the next
        /// FormSettings.Load in FormContraCmd_Load restores the user's split.
        /// </summary>
        private void FormContraCmd_Closed(object sender, EventArgs e) {
            FormSettings setting = new FormSettings(this);
            setting.Add(contraGrid1, "SplitRatio");

            setting.Save("FormContraCmd.setting");

            FormClosedEventArgs formClosedArgs = new FormClosedEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, contraGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { formClosedArgs.GetType() }, new object[] { formClosedArgs });
        }

        /// <summary>
        /// Row-level buttons are enabled only while a document is focused; SelectedDocKey is -1
        /// when no row is focused, which disables all five together.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            bool buttonEnable = contraGrid1.SelectedDocKey != -1;
            editButton.Enabled=
            viewButton.Enabled =
            printButton.Enabled=
            previewButton.Enabled=
            deleteButton.Enabled = buttonEnable;
        }

        /// <summary>
        /// Checks the new right first; when it passes, a blank contra from NewContra opens in
        /// FormContraEdit on its own thread. Any exception is shown as an error message on this
        /// form.
        /// </summary>
        private void labelNewContra_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_NEW", true))
				return;
            try {
                ContraDataAccess contraDataAccess = ContraDataAccess.Create(myDBSetting);
                ContraEntity contra = contraDataAccess.NewContra();
                
                new ThreadForm(typeof(FormContraEdit).AssemblyQualifiedName,
                    new object[] { ContraFormAction.New, contra, myDBSetting }).Show();
            }
            catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
        
        /// <summary>
        /// Opens the find window as a modal dialog owned by this form and disposes it when it
        /// closes.
        /// </summary>
        private void labelEditContra_Click(object sender, EventArgs e) {
            using (FormContraList form = new FormContraList(myDBSetting)) {
                form.ShowDialog(this);
            }
        }

        private void labelPrintContra_Click(object sender, EventArgs e) {
            CommandCenter.PrintARAPContraListing();
        }
        
        /// <summary>
        /// The grid is filled, and OnFormLoadData fired, only when it has never been loaded and is
        /// hidden; later toggles just show or hide it without querying again. Focus moves to the
        /// grid when it becomes visible so keyboard navigation works at once.
        /// </summary>
        private void labelShowGrid_Click(object sender, EventArgs e) {
            if (contraGrid1.DataSource == null && panelGrid.Visible == false) {
                contraGrid1.FillGrid(false);

                FormLoadDataEventArgs formLoadDataArgs = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, contraGrid1.GridControl, this);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { formLoadDataArgs.GetType() }, new object[] { formLoadDataArgs });
            }

            panelGrid.Visible = !panelGrid.Visible;

            if (panelGrid.Visible) {
                contraGrid1.GridControl.Focus();
            }
        }

        /// <summary>
        /// Writes the checkbox state straight to the registry on every change; FormContraCmd_Load
        /// reads this value to decide startup behaviour.
        /// </summary>
        private void checkEditStartup_CheckedChanged(object sender, EventArgs e) {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            ARAPContraCommandFormStartupID id = new ARAPContraCommandFormStartupID();
            id.NewValue = checkEditStartup.Checked;
            registry.SetValue(id);
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before the focused control. Escape, Insert, F3
        /// and F4 work at all times; row-level keys work only while the grid panel is visible,
        /// since they click grid buttons.
        /// </summary>
        private void FormContraCmd_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Escape) {
				Close();
                return;
            }
			if (e.KeyCode == Keys.Insert) {
				labelNewContra_Click(this, System.EventArgs.Empty);
                return;
            }
			if (e.KeyCode == Keys.F3) {
				labelEditContra_Click(this, System.EventArgs.Empty);
            	return;
            }
            if (e.KeyCode == Keys.F4) {
				labelShowGrid_Click(this, System.EventArgs.Empty);
            	return;
            }

            // F7 depends on grid visibility: with the grid shown it prints the selected document,
            // otherwise it prints the contra listing.
            if (panelGrid.Visible) {
                if (e.KeyCode == Keys.F2) {
				    // PerformClick runs the same handler as a mouse click, including its
				    // access-right and selection checks.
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
            }else {
                if (e.KeyCode == Keys.F7) {
                    labelPrintContra_Click(this, EventArgs.Empty);
                    return;
                }
            }
        }

        /// <summary>
        /// Opens the document only when the double-click lands on a row, so clicks on headers or
        /// empty space do nothing.
        /// </summary>
        private void GridView_DoubleClick(object sender, EventArgs e) {
            if (GridViewUtils.GetGridHitInfo(contraGrid1.GridView).InRow) {
                viewButton.PerformClick();
            }
        }
      
        /// <summary>
        /// Adjusts the grid's context menu before it opens. Over a row all document-level items are
        /// shown; over the empty area below the rows they are hidden, leaving New and Refresh.
        /// Anywhere else, such as a header, the menu is cancelled.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e) {
            if (e.Menu != popupMenu1) return;
            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(contraGrid1.GridView);
            if (hitInfo.InRow) {
                barBtnEdit.Visibility = barBtnView.Visibility =
                    barBtnPreview.Visibility =
                    barBtnPrint.Visibility = barBtnDelete.Visibility = BarItemVisibility.Always;
            } else if (hitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.EmptyRow) {
                barBtnEdit.Visibility = barBtnView.Visibility =
                    barBtnPreview.Visibility =
                    barBtnPrint.Visibility = barBtnDelete.Visibility = BarItemVisibility.Never;
            } else {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Routes each menu item to its button's click or to the new handler, so menu, keyboard and
        /// buttons share one code path and its checks.
        /// </summary>
        private void popupMenu_ItemClick(object sender, ItemClickEventArgs e) {
            if (e.Item == barBtnNew) {
                labelNewContra_Click(null, null);
            }else if(e.Item == barBtnEdit){
                editButton.PerformClick();
            }else if(e.Item == barBtnView){
                viewButton.PerformClick();
            }else if(e.Item == barBtnPreview){
				previewButton.PerformClick();
            } else if (e.Item == barBtnPrint) {
                printButton.PerformClick();
            }else if(e.Item == barBtnDelete){
                deleteButton.PerformClick();
            }else if(e.Item == barBtnRefresh){
                refreshButton.PerformClick();
            }
        }
        
        /// <summary>
        /// Access is granted if either the edit or the knock-off right passes; the checks with true
        /// run only when both checks with false fail.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e) {
            bool editable = myUserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_EDIT", false);
            bool knockOff = myUserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_KNOCK_OFF", false);
            if(!editable && !knockOff && 
                !myUserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_EDIT", true) &&
                !myUserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_KNOCK_OFF", true)){
				return;
            }
            long docKey = contraGrid1.SelectedDocKey;
			if (docKey == -1)
				return;
            try {
                ContraDataAccess contraDataAccess = ContraDataAccess.Create(myDBSetting);
                ContraEntity contra = contraDataAccess.GetContra(docKey);
                // Validates the document date against the fiscal year; an exception raised here is
                // caught below and shown, so the edit window does not open.
                contraDataAccess.myFiscalYear.CheckTransactionDate(contra.DocDate, "Contra", myDBSetting);
                // A non-empty SourceType means the document came from another source; it may be
                // edited only when the AllowEditAndDeleteARAPDocumentsFromOtherSource registry
                // option is on.
                if (contra.SourceType.Length > 0 && !DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource())) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                    return;
                }
                
                new ThreadForm(typeof(FormContraEdit).AssemblyQualifiedName,
    				new object[] {ContraFormAction.Edit, contra, myDBSetting} ).Show();
            }
            catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
		}

		/// <summary>
		/// Loads the selected contra fresh from the database and opens it in FormContraEdit with
		/// the View action.
		/// </summary>
		private void viewButton_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_VIEW", true))
				return;
            long docKey = contraGrid1.SelectedDocKey;
			if (docKey == -1)
				return;
            try {
                ContraDataAccess contraDataAccess = ContraDataAccess.Create(myDBSetting);
                ContraEntity contra = contraDataAccess.GetContra(docKey);
				new ThreadForm(typeof(FormContraEdit).AssemblyQualifiedName,
					new object[] { ContraFormAction.View, contra, myDBSetting }).Show();
            }
            catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }

		}

		/// <summary>
		/// The delete runs only after the user confirms; ContraGrid.RecordDeleted is called only if
		/// DeleteContra returns without throwing, and any exception is shown as an error.
		/// </summary>
		private void deleteButton_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_DELETE", true))
				return;
            long docKey = contraGrid1.SelectedDocKey;
			if (docKey == -1)
				return;

			if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteSelectedContraRecord))) {
				try {
                    ContraDataAccess.Create(myDBSetting).DeleteContra(docKey, myUserAuthentication.LoginUserID);
					ContraGrid.RecordDeleted(docKey);
				}
                catch (Exception ex) {
					AppMessage.ShowErrorMessage(this, ex.Message);
				}
			}
		}

		/// <summary>
		/// Reloads the grid and then gives scripts OnFormLoadData, matching the startup and
		/// first-show fills.
		/// </summary>
		private void refreshButton_Click(object sender, EventArgs e) {
			contraGrid1.FillGrid(false);

            FormLoadDataEventArgs formLoadDataArgs = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, contraGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { formLoadDataArgs.GetType() }, new object[] { formLoadDataArgs });
		}

        /// <summary>
        /// Static entry point for opening a new contra without this window; errors are shown
        /// without an owner form.
        /// </summary>
        public static void NewDocument(DBSetting dbSetting) {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AR_AP_CONTRA_NEW", true))
				return;
			try {
                ContraEntity contra = ContraDataAccess.Create(dbSetting).NewContra();
				new ThreadForm(typeof(FormContraEdit).AssemblyQualifiedName,
					new object[] {ContraFormAction.New, contra, dbSetting }).Show();
			}catch(Exception ex) {
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}
        /// <summary>
        /// Static copy of editButton_Click's rules (either right, fiscal-year date check,
        /// other-source option) for callers that already have a DocKey and no command window.
        /// </summary>
        public static void EditDocument(DBSetting dbSetting, long docKey) {
            UserAuthentication userAuth = UserAuthentication.GetOrCreate(dbSetting);
            bool editable = userAuth.AccessRight.IsAccessible("AR_AP_CONTRA_EDIT", false);
            bool knockOff = userAuth.AccessRight.IsAccessible("AR_AP_CONTRA_KNOCK_OFF", false);
            if (!editable && !knockOff &&
                !userAuth.AccessRight.IsAccessible("AR_AP_CONTRA_EDIT", true) &&
                !userAuth.AccessRight.IsAccessible("AR_AP_CONTRA_KNOCK_OFF", true)) {
				return;
            }
            try {
                ContraDataAccess contraDataAccess = ContraDataAccess.Create(dbSetting);
                ContraEntity contra = contraDataAccess.GetContra(docKey);
                contraDataAccess.myFiscalYear.CheckTransactionDate(contra.DocDate, "Contra", dbSetting);
                if (contra.SourceType.Length > 0 && !DBRegistry.Create(dbSetting).GetBoolean(new RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource())) {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                    return;
                }
				new ThreadForm(typeof(FormContraEdit).AssemblyQualifiedName,
					new object[] {ContraFormAction.Edit, contra, dbSetting } ).Show();
			}catch(Exception ex) {
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}
        /// <summary>
        /// Static view entry point; unlike the instance handler it does not check for a -1 key and
        /// passes the given key straight to GetContra.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey) {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AR_AP_CONTRA_VIEW", true))
				return;
			try {
                ContraEntity contra = ContraDataAccess.Create(dbSetting).GetContra(docKey);
				new ThreadForm(typeof(FormContraEdit).AssemblyQualifiedName,
					new object[] {ContraFormAction.View, contra, dbSetting } ).Show();
			}catch(Exception ex) {
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}
        /// <summary>
        /// Reopens a document that was held in temporary storage under type "CT". Only
        /// DataAccessException is caught here; other exceptions propagate to the caller.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey) {
            try {
                DataSet ds = TempDocument.Create(dbSetting).Load("CT", docKey);
                if (ds != null) {
                    //檢查版本更新補上缺少的欄位
                    CheckAndFixDocumentStructure(ds);

                    // The entity is built from the stored DataSet rather than the database, and
                    // IsKIV marks it as coming from temporary storage.
                    ContraEntity contra = new ContraEntity(ds, dbSetting);
                    contra.IsKIV = true;
                    ContraFormAction action;
                    // The first ARAPContra row's state picks the action: a row still in the Added
                    // state was never saved, so it reopens as New; otherwise it reopens as Edit.
                    if(ds.Tables["ARAPContra"].Rows[0].RowState == DataRowState.Added) {
                        action = ContraFormAction.New;
                    } else {
                        action = ContraFormAction.Edit;
                    }
                    new ThreadForm(typeof(FormContraEdit).AssemblyQualifiedName,
                        new object[] { action, contra, dbSetting }).Show();
                    return;
                }
                // Reached only when Load returned null, meaning no temporary document was found
                // for this key.
                AppMessage.ShowMessage(Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
            }catch(DataAccessException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }
        /// <summary>
        /// Adds a GLTrxID column of type long when a stored DataSet lacks it, so ContraEntity gets
        /// the expected table shape; an existing column is left as is.
        /// </summary>
        protected static void CheckAndFixDocumentStructure(DataSet ds) {
            if (!ds.Tables["ARAPContra"].Columns.Contains("GLTrxID")) {
                ds.Tables["ARAPContra"].Columns.Add("GLTrxID", typeof(long));
            }
        }
        
        /// <summary>
        /// Opens the report designer for the document-style report; the item is visible only when
        /// RefreshDesignReport allows it.
        /// </summary>
        private void barBtnDesignDocumentStyleReport_ItemClick(object sender, ItemClickEventArgs e) {
            ReportTool.DesignReport("ARAP Contra Document", myDBSetting);
        }
        private void barBtnDesignListingStyleReport_ItemClick(object sender, ItemClickEventArgs e) {
            ReportTool.DesignReport("ARAP Contra Listing", myDBSetting);
        }
        /// <summary>
        /// Shows the report option dialog on the command's ReportOption and then saves it, so later
        /// preview and print calls use the new options.
        /// </summary>
        private void barBtnReportOption_ItemClick(object sender, ItemClickEventArgs e) {
            ARAPContraReportCommand cmd = ARAPContraReportCommand.Create(myDBSetting);
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(cmd.ReportOption);
            cmd.SaveReportOption();
        }

        /// <summary>
        /// The three hyperlink labels call the same handlers as the shortcut keys, with null sender
        /// and arguments, which those handlers do not read.
        /// </summary>
        private void lblNew_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e) {
            labelNewContra_Click(null, null);
        }

        private void lblFind_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e) {
            labelEditContra_Click(null, null);
        }

        private void lblPrint_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e) {
            labelPrintContra_Click(null, null);
        }


        /// <summary>
        /// Looks up DocNo for the selected key; if the record no longer exists the scalar is null
        /// and nothing is shown. Scripts get BeforePreviewDocument first and can block the preview
        /// through AllowPreview.
        /// </summary>
        private void previewButton_Preview(object sender, PrintEventArgs e) {
            long docKey = contraGrid1.SelectedDocKey;
            if (docKey == -1) return;
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_DOC_REPORT_PREVIEW", this)) {
                return;
            }
            try {
                ARAPContraReportCommand cmd = ARAPContraReportCommand.Create(myDBSetting);
                object docNo = myDBSetting.ExecuteScalar("SELECT DocNo FROM ARAPContra WHERE DocKey=?", docKey);
                if (docNo != null) {
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ContraString.ARAPContra, docNo.ToString()),
                        "AR_AP_CONTRA_DOC_REPORT_PRINT", "AR_AP_CONTRA_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "CT";
                    reportInfo.DocKey = docKey;
                    reportInfo.EmailAndFaxInfo = ARAPContraReportCommand.GetEmailAndFaxInfo(docKey, myDBSetting);
                    // These checks run when printing or exporting from inside the preview and rely
                    // on Tag holding the script's BeforePreviewDocumentEventArgs, set a few lines
                    // below.
                    reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                    BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
                    this.myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType()}, 
                        new object[] { args });
                    // The Tag must be set before PreviewReport runs, because CheckBeforePrint and
                    // CheckBeforeExport cast it back to read AllowPrint and AllowExport.
                    reportInfo.Tag = args;

                    if (args.AllowPreview) {
                        ReportTool.PreviewReport("ARAP Contra Document",
                            cmd.GetReportDataSource(docKey), myDBSetting, e.DefaultReport,
                            false, cmd.ReportOption, reportInfo);
                    }
                }
            }catch(DataAccessException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Blocks printing when the script disallowed it. With the printed-document policy on and a
        /// print count above zero, the print right is checked again with the already-printed
        /// message; for example, a count of 2 and no right returns false. With the policy off, only
        /// the script's AllowPrint matters.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo) {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint) { return false; }
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                DocumentHelper.GetDocumentPrintCount(myDBSetting, "ARAPContra", reportInfo.DocKey) > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_DOC_REPORT_PRINT", Localizer.GetString(BaseStringId.SysMsg_This_document_has_been_printed_1))) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same rules as CheckBeforePrint, but for export: it reads AllowExport and rechecks the
        /// export right for documents already printed.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo) {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport) { return false; }
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                DocumentHelper.GetDocumentPrintCount(myDBSetting, "ARAPContra", reportInfo.DocKey) > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_DOC_REPORT_EXPORT", Localizer.GetString(BaseStringId.SysMsg_This_document_has_been_printed_2))) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prints the selected document directly without a preview. No script hook or pre-print
        /// check is attached on this path, and a missing DocNo again does nothing.
        /// </summary>
        private void printButton_Print(object sender, PrintEventArgs e) {
            long docKey = contraGrid1.SelectedDocKey;
            if (docKey == -1) return;
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_DOC_REPORT_PRINT", this)) {
                return;
            }
            try {
                ARAPContraReportCommand cmd = ARAPContraReportCommand.Create(myDBSetting);
                object docNo = myDBSetting.ExecuteScalar("SELECT DocNo FROM ARAPContra WHERE DocKey=?", docKey);
                if (docNo != null) {
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ContraString.ARAPContra, docNo.ToString()),
                        "AR_AP_CONTRA_DOC_REPORT_PRINT", "AR_AP_CONTRA_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "CT";
                    reportInfo.DocKey = docKey;

                    ReportTool.PrintReport("ARAP Contra Document",
                        cmd.GetReportDataSource(docKey), myDBSetting, e.DefaultReport,
                        cmd.ReportOption, reportInfo);
                }
            }catch(DataAccessException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Shows the two report-design menu items only for users with the TOOLS_RPT_SHOW right. It
        /// is called once at load and again through the access-right listener.
        /// </summary>
        public virtual void RefreshDesignReport() {
            bool visible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignDocumentStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(visible);
            barBtnDesignListingStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(visible);
        }

        /// <summary>
        /// Hands the group panel's drawing to a shared helper, which gets the DB setting along with
        /// the draw arguments.
        /// </summary>
        private void contraGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }
    }
}
