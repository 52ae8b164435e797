/*
 * Runs the debtor command window, a menu panel of links with a debtor grid that can be shown or
 * hidden below it. The constructor and Load read settings, prepare the grid and menus, and call
 * the "OnFormLoadData" and "OnFormInitialize" script hooks. New, edit, view, delete and refresh
 * can be reached by button, link, context menu or key, and the keys and menu items call the same
 * buttons and handlers. Editing and deleting check an access right before acting. The static
 * methods let other code open the debtor editor without this window.
 */
using System;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.ActivityStream;
using DevExpress.XtraEditors.Controls;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;


namespace CYDETOR.TelroNex.ARAP.Debtor
{
	[SingleInstanceThreadForm]
	public partial class FormDebtorCmd : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Connection settings given to the constructor and passed on to every data, registry,
        /// report and script call.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Script object created under the name "DebtorCommandForm"; it receives the load,
        /// initialize and closed hooks with a FormEventArgs subclass.
        /// </summary>
        private ScriptObject myScriptObject;
        /// <summary>
        /// Gives the access-right checks for new, edit, delete and the report designer item, and
        /// the login id for the activity log.
        /// </summary>
        private UserAuthentication myUserAuthentication;

		/// <summary>
		/// The settings and script object are stored before InitializeComponent, so they are ready
		/// before any designer-wired handler can run.
		/// </summary>
		public FormDebtorCmd(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "DebtorCommandForm");

			InitializeComponent();
            // Runs after InitializeComponent, once all designer controls exist.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Debtor_Maintenance.htm");

            // Logs code "D2" with a localized message that includes the login user id.
            Activity.Log(myDBSetting, "D2", 0, 0, Localizer.GetString(DebtorString.OpenedDebtorListWindow, myUserAuthentication.LoginUserID), "");
        }

		/// <summary>
		/// Ordering matters: grid Init comes before the grid event hooks, and the
		/// "OnFormInitialize" script hook runs last, once menus, grid and report item are set.
		/// </summary>
		private void FormDebtorCmd_Load(object sender, EventArgs e)
		{
            // The three hyperlink edits and the show-grid label get hot-track behaviour.
            CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { lblNew, lblFind, lblPrint, labelShowGrid });

            debtorGrid1.Init(myDBSetting);

            debtorGrid1.GridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gridView1_FocusedRowChanged);
            debtorGrid1.GridView.DoubleClick += new System.EventHandler(GridView_DoubleClick);
            // Right mouse down also selects the row, so the context menu acts on the row under the
            // cursor.
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(debtorGrid1.GridView);
            // popupMenu1 becomes the grid's context menu; barManager1_QueryShowPopupMenu decides
            // per click whether it shows and which items it holds.
            barManager1.SetPopupContextMenu(debtorGrid1.GridControl, popupMenu1);

            DBRegistry registry = DBRegistry.Create(myDBSetting);
            bool useTaxType = registry.GetBoolean(new RegistryID.Misc.UseTaxType());
            // A blank registry value falls back to the local currency code from general settings,
            // so with UseTaxType on, a blank value and a local currency of "MYR", the Others menu
            // is shown.
            string taxBaseCurrencyCode = registry.GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;
            }

            // The Others menu, which holds only the grab item, is shown only when tax types are
            // used and the tax base currency code is exactly "MYR"; otherwise it is hidden.
            if (useTaxType && taxBaseCurrencyCode == "MYR")
            {
                barMenuOthers.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                barMenuOthers.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }

            // The startup check box mirrors this registry flag, and its CheckedChanged handler
            // writes it back.
            bool showGrid = registry.GetBoolean(new RegistryID.CommandFormStartupID.DebtorCommandFormStartupID());
            checkEditStartup.Checked = showGrid;
            if (showGrid)
            {
                // Only when the flag is set is the grid filled at load time, and the
                // "OnFormLoadData" hook runs only then; otherwise loading waits for the first
                // show-grid click or a refresh.
                debtorGrid1.FillGrid(false);
                panelGrid.Visible = !panelGrid.Visible;
                FormLoadDataEventArgs evLoadData = new FormLoadDataEventArgs(myDBSetting, this.barManager1, this.panelCmd, this.panelGrid, this.debtorGrid1.GridControl, this);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { evLoadData.GetType() }, new object[] { evLoadData });
            }

            RefreshDesignReport();

            FormInitializeEventArgs ev = new FormInitializeEventArgs(myDBSetting, this.barManager1, this.panelCmd, this.panelGrid, this.debtorGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { ev.GetType() }, new object[] { ev });
		}

		/// <summary>
		/// The "OnFormClosed" hook gets the same controls as the other hooks.
		/// </summary>
		private void FormDebtorCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
            FormClosedEventArgs ev = new FormClosedEventArgs(myDBSetting, this.barManager1, this.panelCmd, this.panelGrid, this.debtorGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { ev.GetType() }, new object[] { ev });
        }

        /// <summary>
        /// Edit, view and delete buttons are enabled only while the grid reports a selected account
        /// number.
        /// </summary>
        void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			bool accessible = (debtorGrid1.SelectedAccNo != null);
            editButton.Enabled = accessible;
            viewButton.Enabled = accessible;
            deleteButton.Enabled = accessible; 
        }

        /// <summary>
        /// Checks the new-debtor right first and returns quietly if refused. It then creates an
        /// empty debtor and opens the editor in New mode. Any failure is shown to the user as an
        /// error message.
        /// </summary>
        private void labelNewDebtor_Click(object sender, EventArgs e)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("AR_DEBTOR_MAINTENANCE_NEW", true) == false)
                return;
            try
            {
                DebtorEntity debtor = DebtorDataAccess.Create(myDBSetting).NewDebtor();
                new ThreadForm(typeof(FormDebtorEdit).AssemblyQualifiedName, DebtorFormAction.New, debtor, myDBSetting).Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Opens the debtor list modally; the using block disposes the dialog after it closes.
        /// </summary>
        private void labelEditDebtor_Click(object sender, EventArgs e)
        {
            using (FormDebtorList frm = new FormDebtorList(myDBSetting))
            {
                frm.ShowDialog(this);
            }
        }

        private void labelPrintDebtor_Click(object sender, EventArgs e)
        {
            CommandCenter.PrintDebtorListing();
        }

        /// <summary>
        /// Example: first click with the grid hidden and no data source fills it, runs
        /// "OnFormLoadData", then shows it; the next click only hides it, and a later click shows
        /// it again without reloading, since the data source is no longer null.
        /// </summary>
        private void labelShowGrid_Click(object sender, EventArgs e)
        {
            if (debtorGrid1.DataSource == null && (panelGrid.Visible == false))
            {
                debtorGrid1.FillGrid(false);
                FormLoadDataEventArgs ev = new FormLoadDataEventArgs(myDBSetting, this.barManager1, this.panelCmd, this.panelGrid, this.debtorGrid1.GridControl, this);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { ev.GetType() }, new object[] { ev });
            }

            panelGrid.Visible = !panelGrid.Visible;
            // Focus goes to the grid only when it has just been shown, so keys reach the grid
            // straight away.
            if (panelGrid.Visible)
            {
                debtorGrid1.GridControl.Focus();
            }
        }

        /// <summary>
        /// Saves the check state to the same registry id Load reads, so it sets whether the next
        /// Load fills and shows the grid.
        /// </summary>
        private void checkEditStartup_CheckedChanged(object sender, EventArgs e)
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            RegistryID.CommandFormStartupID.DebtorCommandFormStartupID id = new RegistryID.CommandFormStartupID.DebtorCommandFormStartupID();
            id.NewValue = checkEditStartup.Checked;
            registry.SetValue(id);
        }

        /// <summary>
        /// The designer sets KeyPreview, so these keys reach the form before the focused control.
        /// Escape, Insert, F3 and F4 always work; F2, F12, Delete and F5 act only while the grid is
        /// visible, and F7 only while it is hidden.
        /// </summary>
        private void FormDebtorCmd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                return;
            }
            if (e.KeyCode == Keys.Insert)
            {
                labelNewDebtor_Click(this, EventArgs.Empty);
                return;
            }
            if (e.KeyCode == Keys.F3)
            {
                labelEditDebtor_Click(this, EventArgs.Empty);
                return;
            }
            if (e.KeyCode == Keys.F4)
            {
                labelShowGrid_Click(this, EventArgs.Empty);
                return;
            }
            // Delete is handled only here, so with the grid hidden it never deletes a debtor.
            if (panelGrid.Visible)
            {
                if (e.KeyCode == Keys.F2)
                {
                    editButton.PerformClick();
                    return;
                }

                if (e.KeyCode == Keys.F12)
                {
                    viewButton.PerformClick();
                    return;
                }

                if (e.KeyCode == Keys.Delete)
                {
                    deleteButton.PerformClick();
                    return;
                }

                if (e.KeyCode == Keys.F5)
                {
                    refreshButton.PerformClick();
                    return;
                }
            }
            else
            {
                if (e.KeyCode == Keys.F7)
                {
                    labelPrintDebtor_Click(this, EventArgs.Empty);
                    return;
                }
            }
        }

        /// <summary>
        /// Opening a record needs the click to land on a row; double-clicks on headers or empty
        /// space do nothing.
        /// </summary>
        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(debtorGrid1.GridView).InRow)
                viewButton.PerformClick();
        }

        /// <summary>
        /// Menus other than popupMenu1 are left alone. On a row, view, delete and edit are shown.
        /// On the empty area below the rows only new and refresh stay. Any other hit, such as a
        /// header, cancels the menu.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != popupMenu1)
                return;

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(debtorGrid1.GridView);
            if (hitInfo.InRow)
            {
                barBtnView.Visibility = barBtnDelete.Visibility = barBtnEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else if (hitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.EmptyRow)
            {
                barBtnView.Visibility = barBtnDelete.Visibility = barBtnEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Edit, view, delete and refresh go through the buttons' PerformClick, so menu, key and
        /// button share one code path and its checks. New calls labelNewDebtor_Click directly with
        /// null arguments, which that handler does not use.
        /// </summary>
        private void popupMenu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (e.Item == barBtnNew)
            {
                labelNewDebtor_Click(null, null);
                return;
            }
            if (e.Item == barBtnEdit)
            {
                editButton.PerformClick();
                return;
            }

            if (e.Item == barBtnView)
            {
                viewButton.PerformClick();
                return;
            }

            if (e.Item == barBtnDelete)
            {
                deleteButton.PerformClick();
                return;
            }

            if (e.Item == barBtnRefresh)
            {
                refreshButton.PerformClick();
                return;
            }
        }

        /// <summary>
        /// Order is right check, then selection, then load: a refused right or no selected row
        /// returns without a message, and a failure while loading or opening shows an error.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("AR_DEBTOR_MAINTENANCE_EDIT", true) == false)
                return;

            string accNo = debtorGrid1.SelectedAccNo;
            if (accNo == null)
            {
                return;
            }

            try
            {
                DebtorEntity debtor = DebtorDataAccess.Create(myDBSetting).GetDebtor(accNo);
                // Opens the editor in Edit mode through ThreadForm, passed the editor's
                // assembly-qualified type name.
                new ThreadForm(typeof(FormDebtorEdit).AssemblyQualifiedName, DebtorFormAction.Edit, debtor, myDBSetting).Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Unlike edit and delete, view checks only for a selection before loading the debtor and
        /// opening the editor in View mode.
        /// </summary>
        private void viewButton_Click(object sender, EventArgs e)
        {
            string accNo = debtorGrid1.SelectedAccNo;
            if (accNo == null)
            {
                return;
            }

            try
            {
                DebtorEntity debtor = DebtorDataAccess.Create(myDBSetting).GetDebtor(accNo);
                new ThreadForm(typeof(FormDebtorEdit).AssemblyQualifiedName, DebtorFormAction.View, debtor, myDBSetting).Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Needs the delete right, a selected account and a confirmation. If the user declines,
        /// nothing is deleted.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("AR_DEBTOR_MAINTENANCE_DELETE", true) == false)
                return;

            string accNo = debtorGrid1.SelectedAccNo;
            if (accNo == null)
                return;

            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteSelectedDebtor)))
            {
                try
                {
                    DebtorDataAccess.Create(myDBSetting).DeleteDebtor(accNo);
                    // Runs only if DeleteDebtor did not throw; the deleted account goes to the
                    // static DebtorGrid.RecordDeleted as a one-element array.
                    DebtorGrid.RecordDeleted(new string[] { accNo });
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        	/// <summary>
        	/// Always reloads the grid and runs "OnFormLoadData", whether or not the grid is
        	/// visible.
        	/// </summary>
        	private void refreshButton_Click(object sender, EventArgs e)
        {
            debtorGrid1.FillGrid(false);
            FormLoadDataEventArgs ev = new FormLoadDataEventArgs(myDBSetting, this.barManager1, this.panelCmd, this.panelGrid, this.debtorGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { ev.GetType() }, new object[] { ev });
        }

        /// <summary>
        /// Shows the editor modally on the calling thread and returns the new account number only
        /// when it closes with OK. A refused right, a cancel or an exception all return
        /// string.Empty, so callers test for an empty string rather than null.
        /// </summary>
        public static string NewDebtor(DBSetting dbSetting)
        {
            if (UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AR_DEBTOR_MAINTENANCE_NEW", true) == false)
                return string.Empty;
            try
            {
                DebtorEntity debtor = DebtorDataAccess.Create(dbSetting).NewDebtor();
                using (FormDebtorEdit frm = new FormDebtorEdit(DebtorFormAction.New, debtor, dbSetting))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        return debtor.AccNo;
                    }
                }
            }
            catch (Exception ex)
            {
                // No owner window exists in a static call, so the error message is shown with a
                // null owner.
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
            return string.Empty;
        }

        /// <summary>
        /// Same as the New link handler, but static, built from the given settings, and errors are
        /// shown without an owner.
        /// </summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            if (UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AR_DEBTOR_MAINTENANCE_NEW", true) == false)
                return;
            try
            {
                DebtorEntity debtor = DebtorDataAccess.Create(dbSetting).NewDebtor();
                new ThreadForm(typeof(FormDebtorEdit).AssemblyQualifiedName, DebtorFormAction.New, debtor, dbSetting).Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Checks the edit right, then loads the debtor, then rejects it without a message if its
        /// sales agent fails the user's agent filter. The filter test needs the loaded debtor, so
        /// it cannot come first.
        /// </summary>
        public static void EditDocument(DBSetting dbSetting, string accNo)
        {
            if (UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AR_DEBTOR_MAINTENANCE_EDIT", true) == false)
                return;

            try
            {
                DebtorEntity debtor = DebtorDataAccess.Create(dbSetting).GetDebtor(accNo);
                if (UserAuthentication.GetOrCreate(dbSetting).FilterAgent.IsValidSalesAgent(debtor.SalesAgent) == false)
                    return;
                new ThreadForm(typeof(FormDebtorEdit).AssemblyQualifiedName, DebtorFormAction.Edit, debtor, dbSetting).Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Needs no access right, but still applies the sales-agent filter before opening the
        /// editor in View mode.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, string accNo)
        {
            try
            {
                DebtorEntity debtor = DebtorDataAccess.Create(dbSetting).GetDebtor(accNo);
                if (UserAuthentication.GetOrCreate(dbSetting).FilterAgent.IsValidSalesAgent(debtor.SalesAgent) == false)
                    return;
                new ThreadForm(typeof(FormDebtorEdit).AssemblyQualifiedName, DebtorFormAction.View, debtor, dbSetting).Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the report designer for the report named "Debtor Listing".
            TelroNex.Report.ReportTool.DesignReport("Debtor Listing", myDBSetting);
        }

        /// <summary>
        /// The option dialog is shown, and SaveReportOption is then called whether or not the user
        /// changed anything.
        /// </summary>
        private void barBtnReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DebtorReportCommand cmd = DebtorReportCommand.Create(myDBSetting);
            CommonForms.FormBasicReportOption.ShowReportOption(cmd.ReportOption);
            cmd.SaveReportOption();
        }

        /// <summary>
        /// The three hyperlinks call the same handlers as the Insert, F3 and F7 keys.
        /// </summary>
        private void lblNew_OpenLink(object sender, OpenLinkEventArgs e)
        {
            this.labelNewDebtor_Click(null, null);
        }

        private void lblFind_OpenLink(object sender, OpenLinkEventArgs e)
        {
            this.labelEditDebtor_Click(null, null);
        }

        private void lblPrint_OpenLink(object sender, OpenLinkEventArgs e)
        {
            this.labelPrintDebtor_Click(null, null);
        }

        /// <summary>
        /// The design item is visible only when the user holds the "TOOLS_RPT_SHOW" right. Public
        /// and virtual, so it can be called again to reapply the right, and a subclass can override
        /// it.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            bool shorted = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignListingStyleReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(shorted);
        }

        private void barBtnGrabGSTIDFromCustomWebsite_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The form is built from its assembly-qualified name with a constructor signature of
            // the DBSetting's runtime type, given this window's settings.
            ThreadForm otf = new ThreadForm(typeof(CommonForms.FormGrabGSTIDFromCustom).AssemblyQualifiedName, new Type[] { myDBSetting.GetType() }, new object[] { myDBSetting });
            otf.Show();
        }
    }

    public partial class FormDebtorCmd
    {
        /// <summary>
        /// Bundles the settings, menu bar manager, command panel, grid panel, grid control and the
        /// form for the script hooks. All values are set once in the constructor and exposed
        /// read-only.
        /// </summary>
        public class FormEventArgs
        {
            private CYDETOR.Data.DBSetting myDBSetting; private DevExpress.XtraBars.BarManager myBarManager; private DevExpress.XtraEditors.PanelControl myPanelAction; private DevExpress.XtraEditors.PanelControl myPanelGrid; private DevExpress.XtraGrid.GridControl myGridControl; private FormDebtorCmd myForm;
            public FormEventArgs(CYDETOR.Data.DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormDebtorCmd form)
            {
                myDBSetting = dbSetting;
                myBarManager = barManager;
                myPanelAction = pnlAction;
                myPanelGrid = pnlGrid;
                myGridControl = gridControl;
                myForm = form;
            }

            public CYDETOR.Data.DBSetting DBSetting { get { return myDBSetting; } }
            public DevExpress.XtraBars.BarManager BarManager { get { return myBarManager; } }
            public DevExpress.XtraEditors.PanelControl PanelAction { get { return myPanelAction; } }
            public DevExpress.XtraEditors.PanelControl PanelGrid { get { return myPanelGrid; } }
            public DevExpress.XtraGrid.GridControl GridControl { get { return myGridControl; } }
            public FormDebtorCmd Form { get { return myForm; } }
        }

        /// <summary>
        /// The three subclasses add no members. Only their type tells them apart, and each
        /// RunMethod call passes that type in its Type array with the hook name.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(CYDETOR.Data.DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormDebtorCmd form)
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {
            }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(CYDETOR.Data.DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormDebtorCmd form)
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {
            }
        }

        public class FormLoadDataEventArgs : FormEventArgs
        {
            public FormLoadDataEventArgs(CYDETOR.Data.DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormDebtorCmd form)
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {
            }
        }
    }


}
