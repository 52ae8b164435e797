/*
 * Runs the creditor maintenance command window, a panel of links plus a grid panel that can be
 * shown or hidden. The constructor binds the database setting, user rights and a script object
 * named "CreditorCommandForm", then logs that the window was opened. On load, the window wires the
 * grid, sets menu visibility from registry values and, if the saved startup flag is set, fills the
 * grid. Script hooks OnFormInitialize, OnFormLoadData and OnFormClosed each receive an event-args
 * object holding the bar manager, both panels, the grid control and the form. New, edit and view
 * check access rights and then open FormCreditorEdit in a ThreadForm. Public static methods offer
 * the same actions to callers that have no window open.
 */
#region Using Directives

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;

using CYDETOR.TelroNex.RegistryID.CommandFormStartupID;
using CYDETOR.TelroNex.RegistryID.Misc;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

#endregion

namespace CYDETOR.TelroNex.ARAP.Creditor
{
	[SingleInstanceThreadForm]
	public class FormCreditorCmd : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Passed to every data access, registry, rights and script call in this window; the static
		/// methods take their own setting instead.
		/// </summary>
		private DBSetting			myDBSetting;
		/// <summary>
		/// Created once per window; each RunMethod call below invokes a script hook by name, with
		/// the runtime type of its argument as the parameter type list.
		/// </summary>
		private ScriptObject		myScriptObject;
		private UserAuthentication	myUserAuthentication;

		private System.ComponentModel.IContainer components;
		private CreditorGrid creditorGrid1;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
		private DevExpress.XtraBars.BarButtonItem barBtnReportOption;
		private DevExpress.XtraBars.BarButtonItem barBtnDelete;
		private DevExpress.XtraBars.BarButtonItem barBtnEdit;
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
		private DevExpress.XtraBars.BarSubItem barMenuOthers;
		private DevExpress.XtraBars.BarButtonItem barBtnGrabGSTIDFromCustomWebsite;

		/// <summary>
		/// Fields are assigned before InitializeComponent, so handlers raised during layout already
		/// have the setting, rights and script object.
		/// </summary>
		public FormCreditorCmd(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			myUserAuthentication= UserAuthentication.GetOrCreate(dbSetting);
			myScriptObject		= ScriptManager.CreateObject(dbSetting, "CreditorCommandForm");

			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Creditor_Maintenance.htm");

			// The activity entry records the localized "opened creditor list" text with the
			// current login user ID.
			Activity.Log(myDBSetting,
				"C2",
				0,
				0,
				Localizer.GetString(CreditorString.OpenedCreditorListWindow, myUserAuthentication.LoginUserID),
				String.Empty);
		}

		/// <summary>
		/// Steps run in this order: grid wiring, tax menu visibility, optional startup fill with
		/// OnFormLoadData, report item visibility, and OnFormInitialize last, so a script can
		/// override what the form has set.
		/// </summary>
		private void FormCreditorCmd_Load(object sender, EventArgs e)
		{
			CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { 
				lblNew,
				lblFind,
				lblPrint,
				labelShowGrid,
			});
			
			creditorGrid1.Init(myDBSetting);
			// The focused row controls whether edit, view and delete are enabled; double-clicking
			// a row acts like view.
			creditorGrid1.GridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gridView1_FocusedRowChanged);
			creditorGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);
			// Right-click first selects the row under the mouse, so the popup menu acts on that
			// row.
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(creditorGrid1.GridView);
			barManager1.SetPopupContextMenu(creditorGrid1.GridControl, popupMenu1);

			DBRegistry registry = DBRegistry.Create(myDBSetting);
			
            bool useTaxType = registry.GetBoolean(new UseTaxType());
            string taxBaseCurrencyCode = registry.GetString(new TaxBaseCurrencyCode());

            // An empty registry value falls back to the local currency. Example: UseTaxType true,
            // registry string empty and local currency "MYR" gives a visible Others menu.
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;

            // The Others menu, which holds only the grab-GST-ID item, is shown only when both
            // conditions hold; otherwise it is hidden.
            if (useTaxType == true && taxBaseCurrencyCode == "MYR")
                barMenuOthers.Visibility = BarItemVisibility.Always;
            else
                barMenuOthers.Visibility = BarItemVisibility.Never;


			// The same registry flag that checkEditStartup_CheckedChanged writes decides whether
			// the grid is filled at startup. Setting Checked here can raise that handler, which
			// writes the same value back.
			bool showGrid = registry.GetBoolean(new CreditorCommandFormStartupID());
			checkEditStartup.Checked = showGrid;
			if (showGrid)
			{
				creditorGrid1.FillGrid(false);
				// Toggles the grid panel in the same way labelShowGrid_Click does, after the data
				// is loaded.
				panelGrid.Visible = !panelGrid.Visible;
				FormLoadDataEventArgs fe = new FormLoadDataEventArgs(this.myDBSetting, this.barManager1, this.panelCmd, this.panelGrid, creditorGrid1.GridControl, this);
				// OnFormLoadData follows each FillGrid in this form, here and in
				// labelShowGrid_Click and refreshButton_Click, so scripts can adjust freshly
				// loaded rows.
				myScriptObject.RunMethod("OnFormLoadData", new Type[] { fe.GetType() }, new object[] { fe });
			}

			this.RefreshDesignReport();

			FormInitializeEventArgs feInit = new FormInitializeEventArgs(this.myDBSetting, this.barManager1, this.panelCmd, this.panelGrid, creditorGrid1.GridControl, this);
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { feInit.GetType() }, new object[] { feInit });
		}

		private void FormCreditorCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Gives scripts a last chance to act with the form's controls still reachable.
			FormClosedEventArgs fe = new FormClosedEventArgs(this.myDBSetting, this.barManager1, this.panelCmd, this.panelGrid, creditorGrid1.GridControl, this);
			myScriptObject.RunMethod("OnFormClosed", new Type[] { fe.GetType() }, new object[] { fe });
		}
		
		private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			// A null SelectedAccNo means no row is focused, so all three row buttons are disabled
			// together.
			bool flag = (creditorGrid1.SelectedAccNo != null);
			editButton.Enabled = flag;
			viewButton.Enabled = flag;
			deleteButton.Enabled = flag;
		}

		private void labelNewCreditor_Click(object sender, EventArgs e)
		{
			// Stops here when the user lacks the new-creditor right; no entity is created.
			if (!myUserAuthentication.AccessRight.IsAccessible("AP_CREDITOR_MAINTENANCE_NEW", true))
				return;

			try
			{
				CreditorDataAccess dac		= CreditorDataAccess.Create(myDBSetting);
				// A blank entity from the data access is handed to the edit form in New mode; that
				// form runs on its own ThreadForm and is not awaited.
				CreditorEntity creditor		= dac.NewCreditor();

				new CYDETOR.Application.ThreadForm(
					typeof(FormCreditorEdit).AssemblyQualifiedName,
					new object[] { CreditorFormAction.New, creditor, myDBSetting }
					).Show();
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		private void labelEditCreditor_Click(object sender, EventArgs e)
		{
			// Opens the creditor list as a modal dialog owned by this window and disposes it when
			// it closes.
			using (FormCreditorList form = new FormCreditorList(myDBSetting))
			{
				form.ShowDialog(this);
			}
		}

		private void labelPrintCreditor_Click(object sender, EventArgs e)
		{
			CommandCenter.PrintCreditorListing();
		}

		private void labelShowGrid_Click(object sender, EventArgs e)
		{
			// Loads only on the first show, when there is no data source yet and the panel is
			// hidden. Example: first click fills, runs OnFormLoadData and shows the grid; the
			// second click hides it; the third click shows the existing data again without
			// reloading.
			if (creditorGrid1.DataSource == null && !panelGrid.Visible)
			{
				creditorGrid1.FillGrid(false);

				FormLoadDataEventArgs fe = new FormLoadDataEventArgs(this.myDBSetting, this.barManager1, this.panelCmd, this.panelGrid, creditorGrid1.GridControl, this);
				myScriptObject.RunMethod("OnFormLoadData", new Type[] { fe.GetType() }, new object[] { fe });
			}
			panelGrid.Visible = !panelGrid.Visible;

			// Focus moves to the grid so keyboard navigation works at once.
			if (panelGrid.Visible)
				creditorGrid1.GridControl.Focus();
		}

		/// <summary>
		/// Saves the checkbox state as the startup flag that FormCreditorCmd_Load reads.
		/// </summary>
		private void checkEditStartup_CheckedChanged(object sender, EventArgs e)
		{
			DBRegistry registry = DBRegistry.Create(myDBSetting);
			CreditorCommandFormStartupID registryID = new CreditorCommandFormStartupID();
			registryID.NewValue = checkEditStartup.Checked;
			registry.SetValue(registryID);
		}

		/// <summary>
		/// KeyPreview is set in InitializeComponent, so the form sees these keys before the focused
		/// control. Escape, Insert, F3 and F4 always act; F2, F12, Delete and F5 act only while the
		/// grid panel is visible; F7 prints only while it is hidden.
		/// </summary>
		private void FormCreditorCmd_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Close();
				return;
			}
			else if (e.KeyCode == Keys.Insert)
			{
				labelNewCreditor_Click(this, EventArgs.Empty);
			}
			else if (e.KeyCode == Keys.F3)
			{
				labelEditCreditor_Click(this, EventArgs.Empty);
				return;
			}
			else if (e.KeyCode == Keys.F4)
			{
				labelShowGrid_Click(this, EventArgs.Empty);
				return;
			}
			else if (panelGrid.Visible)
			{
				if (e.KeyCode == Keys.F2)
				{
					// Going through PerformClick reuses the button handlers, so their rights and
					// selection checks apply.
					editButton.PerformClick();
					return;
				}
				else if (e.KeyCode == Keys.F12)
				{
					viewButton.PerformClick();
					return;
				}
				else if (e.KeyCode == Keys.Delete)
				{
					deleteButton.PerformClick();
					return;
				}
				else if (e.KeyCode == Keys.F5)
				{
					refreshButton.PerformClick();
					return;
				}
			}
			else
			{
				if (e.KeyCode == Keys.F7)
					labelPrintCreditor_Click(this, EventArgs.Empty);
			}
		}

		private void GridView_DoubleClick(object sender, EventArgs e)
		{
			// Only a double-click that lands on a data row opens the view; clicks on headers or
			// empty space do nothing.
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(creditorGrid1.GridView);
			if (hitInfo.InRow)
				viewButton.PerformClick();
		}

		#region PopupMenu

		/// <summary>
		/// Reacts only to this form's grid popup. On a row, view, edit and delete are shown; on the
		/// empty area below the rows they are hidden, leaving New and Refresh; anywhere else the
		/// menu is cancelled.
		/// </summary>
		private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
		{
			if (e.Menu != popupMenu1) return;

			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(creditorGrid1.GridView);

			if (hitInfo.InRow)
			{
				barBtnView.Visibility =
				barBtnEdit.Visibility =
				barBtnDelete.Visibility = BarItemVisibility.Always;
			}
			else if (hitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.EmptyRow)
			{
				barBtnView.Visibility =
				barBtnEdit.Visibility =
				barBtnDelete.Visibility = BarItemVisibility.Never;
			}
			else
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// All five popup items share this handler; each one routes to the matching link or button
		/// handler so the same checks run.
		/// </summary>
		private void popupMenu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (e.Item == barBtnNew)
			{
				labelNewCreditor_Click(null, null);
			}
			else if (e.Item == barBtnEdit)
			{
				editButton.PerformClick();
			}
			else if (e.Item == barBtnView)
			{
				viewButton.PerformClick();
			}
			else if (e.Item == barBtnDelete)
			{
				deleteButton.PerformClick();
			}
			else if (e.Item == barBtnRefresh)
			{
				refreshButton.PerformClick();
			}
		}

		#endregion

		#region Buttons in Grid View

		/// <summary>
		/// The handler checks the edit right, then re-reads the creditor by account number so the
		/// edit form gets the stored record rather than the grid row.
		/// </summary>
		private void editButton_Click(object sender, EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("AP_CREDITOR_MAINTENANCE_EDIT", true))
				return;

			string accNo = creditorGrid1.SelectedAccNo;
			if (accNo == null)
				return;

			try
			{
				CreditorEntity creditor = CreditorDataAccess.Create(myDBSetting).GetCreditor(accNo);
				
				new CYDETOR.Application.ThreadForm(
					typeof(FormCreditorEdit).AssemblyQualifiedName,
					new object[] { CreditorFormAction.Edit, creditor, myDBSetting }
					).Show();
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		private void viewButton_Click(object sender, EventArgs e)
		{
			// View needs no access-right check here; it only requires a selected row.
			string accNo = creditorGrid1.SelectedAccNo;
			if (accNo == null)
				return;

			try
			{
				CreditorEntity creditor = CreditorDataAccess.Create(myDBSetting).GetCreditor(accNo);
				
				new CYDETOR.Application.ThreadForm(
					typeof(FormCreditorEdit).AssemblyQualifiedName,
					new object[] { CreditorFormAction.View, creditor, myDBSetting }
					).Show();
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		private void deleteButton_Click(object sender, EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("AP_CREDITOR_MAINTENANCE_DELETE", true))
				return;

			string accNo = creditorGrid1.SelectedAccNo;
			if (accNo == null)
				return;

			// Nothing is deleted unless the user confirms.
			if (AppMessage.ShowConfirmMessage(this,
				Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteSelectedCreditor)))
			{
				try
				{
					CreditorDataAccess.Create(myDBSetting).DeleteCreditor(accNo);
					// Runs only if DeleteCreditor returned without throwing; a failure skips it
					// and shows the error text instead.
					CreditorGrid.RecordDeleted(new string[] { accNo });
				}
				catch (Exception ex)
				{
					AppMessage.ShowErrorMessage(this, ex.Message);
				}
			}
		}

		/// <summary>
		/// Reloads the grid and then runs OnFormLoadData, the same pair used on first show.
		/// </summary>
		private void refreshButton_Click(object sender, EventArgs e)
		{
			creditorGrid1.FillGrid(false);

			FormLoadDataEventArgs fe = new FormLoadDataEventArgs(this.myDBSetting, this.barManager1, this.panelCmd, this.panelGrid, creditorGrid1.GridControl, this);
			myScriptObject.RunMethod("OnFormLoadData", new Type[] { fe.GetType() }, new object[] { fe });
		}

		#endregion

		#region Static Methods

		/// <summary>
		/// Opens the edit form modally and returns the new account number only when it closes with
		/// OK. Missing rights, cancel or an exception all return an empty string.
		/// </summary>
		public static string NewCreditor(DBSetting dbSetting)
		{
			if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AP_CREDITOR_MAINTENANCE_NEW", true))
				return String.Empty;

			try
			{
				CreditorDataAccess dac		= CreditorDataAccess.Create(dbSetting);
				CreditorEntity creditor		= dac.NewCreditor();

				using (FormCreditorEdit form = new FormCreditorEdit(CreditorFormAction.New, creditor, dbSetting))
				{
					if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						return creditor.AccNo;
				}
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(null, ex.Message);
			}

			return String.Empty;
		}

		/// <summary>
		/// Non-modal variant of NewCreditor: it returns nothing, and the edit form runs on its own
		/// ThreadForm.
		/// </summary>
		public static void NewDocument(DBSetting dbSetting)
		{
			if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AP_CREDITOR_MAINTENANCE_NEW", true))
				return;

			try
			{
				CreditorDataAccess dac = CreditorDataAccess.Create(dbSetting);
				CreditorEntity creditor = dac.NewCreditor();

				new CYDETOR.Application.ThreadForm(
					typeof(FormCreditorEdit).AssemblyQualifiedName,
					new object[] { CreditorFormAction.New, creditor, dbSetting }).Show();
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(null, ex.Message);
			}
		}

		/// <summary>
		/// Besides the edit right, the creditor's purchase agent must pass the user's agent filter;
		/// otherwise the method returns silently without opening anything.
		/// </summary>
		public static void EditDocument(DBSetting dbSetting, string accNo)
		{
			if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AP_CREDITOR_MAINTENANCE_EDIT", true))
				return;

			try
			{
				CreditorEntity creditor = CreditorDataAccess.Create(dbSetting).GetCreditor(accNo);
				if (!UserAuthentication.GetOrCreate(dbSetting).FilterAgent.IsValidPurchaseAgent(creditor.PurchaseAgent))
					return;

				new CYDETOR.Application.ThreadForm(
					typeof(FormCreditorEdit).AssemblyQualifiedName,
					new object[] { CreditorFormAction.Edit, creditor, dbSetting }
					).Show();
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(null, ex.Message);
			}
		}

		/// <summary>
		/// Checks only the purchase-agent filter; unlike EditDocument, it checks no access right.
		/// </summary>
		public static void ViewDocument(DBSetting dbSetting, string accNo)
		{
			try
			{
				CreditorEntity creditor = CreditorDataAccess.Create(dbSetting).GetCreditor(accNo);
				if (!UserAuthentication.GetOrCreate(dbSetting).FilterAgent.IsValidPurchaseAgent(creditor.PurchaseAgent))
					return;

				new CYDETOR.Application.ThreadForm(
					typeof(FormCreditorEdit).AssemblyQualifiedName,
					new object[] { CreditorFormAction.View, creditor, dbSetting }
					).Show();
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(null, ex.Message);
			}
		}

		#endregion
		#region Button/Menu Clicked

		private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Opens the report designer for the "Creditor Listing" report.
			TelroNex.Report.ReportTool.DesignReport("Creditor Listing", myDBSetting);
		}

		private void barBtnReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			CreditorReportCommand cmd = CreditorReportCommand.Create(myDBSetting);
			// The options are saved right after the dialog returns; this code does not check how
			// the dialog was closed.
			FormBasicReportOption.ShowReportOption(cmd.ReportOption);
			cmd.SaveReportOption();
		}

		#region Label Links

		/// <summary>
		/// The link handlers pass null sender and args, which the target handlers do not use.
		/// </summary>
		private void lblNew_OpenLink(object sender, OpenLinkEventArgs e)
		{
			labelNewCreditor_Click(null, null);
		}

		private void lblFind_OpenLink(object sender, OpenLinkEventArgs e)
		{
			labelEditCreditor_Click(null, null);
		}

		private void lblPrint_OpenLink(object sender, OpenLinkEventArgs e)
		{
			labelPrintCreditor_Click(null, null);
		}

		#endregion

		#endregion

		#region RefreshDesignReport

		/// <summary>
		/// The design item is visible only when the user has the TOOLS_RPT_SHOW right. The method
		/// is virtual and public so it can be re-run or overridden after rights change.
		/// </summary>
		public virtual void RefreshDesignReport()
		{
			bool accessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
			barBtnDesignListingStyleReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(accessible);
		}

        #endregion

        private void barBtnGrabGSTIDFromCustomWebsite_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passes an explicit constructor signature of the setting's type to ThreadForm so the
            // right FormGrabGSTIDFromCustom constructor is chosen; no access right is checked
            // first.
            ThreadForm thrForm = new ThreadForm(
                typeof(FormGrabGSTIDFromCustom).AssemblyQualifiedName,
                new Type[] { myDBSetting.GetType() }, new object[] { myDBSetting });
            thrForm.Show();
        }

		#region Windows Form Designer generated code

		/// <summary>
		/// Disposes the designer container, which owns the bar manager and popup menu, before the
		/// base form cleanup.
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
		/// Builds the layout from resources, wires every event handler used above and sets
		/// KeyPreview so FormCreditorCmd_KeyDown receives keys first.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreditorCmd));
			this.panelGrid = new DevExpress.XtraEditors.PanelControl();
			this.creditorGrid1 = new CreditorGrid();
			this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
			this.checkEditStartup = new DevExpress.XtraEditors.CheckEdit();
			this.viewButton = new DevExpress.XtraEditors.SimpleButton();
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
			this.barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnReportOption = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barBtnEdit = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnView = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnDelete = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnRefresh = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnNew = new DevExpress.XtraBars.BarButtonItem();
			this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			this.barMenuOthers = new DevExpress.XtraBars.BarSubItem();
			this.barBtnGrabGSTIDFromCustomWebsite = new DevExpress.XtraBars.BarButtonItem();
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
			this.panelGrid.Controls.Add(this.creditorGrid1);
			this.panelGrid.Controls.Add(this.refreshButton);
			this.panelGrid.Controls.Add(this.checkEditStartup);
			this.panelGrid.Controls.Add(this.viewButton);
			this.panelGrid.Controls.Add(this.deleteButton);
			this.panelGrid.Controls.Add(this.editButton);
			resources.ApplyResources(this.panelGrid, "panelGrid");
			this.panelGrid.Name = "panelGrid";
			// 
			// creditorGrid1
			// 
			resources.ApplyResources(this.creditorGrid1, "creditorGrid1");
			this.creditorGrid1.AutoReload = true;
			this.creditorGrid1.Criteria = null;
			this.creditorGrid1.DataSource = null;
			this.creditorGrid1.MultiSelect = false;
			this.creditorGrid1.Name = "creditorGrid1";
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
			this.checkEditStartup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditStartup.Properties.Appearance.BackColor")));
			this.checkEditStartup.Properties.Appearance.Options.UseBackColor = true;
			this.checkEditStartup.Properties.Caption = resources.GetString("checkEditStartup.Properties.Caption");
			this.checkEditStartup.CheckedChanged += new System.EventHandler(this.checkEditStartup_CheckedChanged);
			// 
			// viewButton
			// 
			resources.ApplyResources(this.viewButton, "viewButton");
			this.viewButton.Name = "viewButton";
			this.viewButton.Click += new System.EventHandler(this.viewButton_Click);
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
				this.barBtnDelete,
				this.barBtnRefresh,
				this.barMenuReport,
				this.barBtnDesignListingStyleReport,
				this.barBtnReportOption,
				this.barBtnNew,
				this.barMenuOthers,
				this.barBtnGrabGSTIDFromCustomWebsite});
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
				new DevExpress.XtraBars.LinkPersistInfo(this.barMenuReport, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barMenuOthers)});
			this.bar1.OptionsBar.MultiLine = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar1, "bar1");
			// 
			// barMenuReport
			// 
			resources.ApplyResources(this.barMenuReport, "barMenuReport");
			this.barMenuReport.Id = 0;
			this.barMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport),
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReportOption, true)});
			this.barMenuReport.MergeOrder = 1;
			this.barMenuReport.Name = "barMenuReport";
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
			this.barBtnEdit.CategoryGuid = new System.Guid("0b98d936-5310-4c9e-bd34-e810c931703a");
			this.barBtnEdit.Id = 0;
			this.barBtnEdit.Name = "barBtnEdit";
			this.barBtnEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
			// 
			// barBtnView
			// 
			resources.ApplyResources(this.barBtnView, "barBtnView");
			this.barBtnView.CategoryGuid = new System.Guid("0b98d936-5310-4c9e-bd34-e810c931703a");
			this.barBtnView.Id = 1;
			this.barBtnView.Name = "barBtnView";
			this.barBtnView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
			// 
			// barBtnDelete
			// 
			resources.ApplyResources(this.barBtnDelete, "barBtnDelete");
			this.barBtnDelete.CategoryGuid = new System.Guid("0b98d936-5310-4c9e-bd34-e810c931703a");
			this.barBtnDelete.Id = 3;
			this.barBtnDelete.Name = "barBtnDelete";
			this.barBtnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
			// 
			// barBtnRefresh
			// 
			resources.ApplyResources(this.barBtnRefresh, "barBtnRefresh");
			this.barBtnRefresh.CategoryGuid = new System.Guid("0b98d936-5310-4c9e-bd34-e810c931703a");
			this.barBtnRefresh.Id = 4;
			this.barBtnRefresh.Name = "barBtnRefresh";
			this.barBtnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
			// 
			// barBtnNew
			// 
			resources.ApplyResources(this.barBtnNew, "barBtnNew");
			this.barBtnNew.Id = 3;
			this.barBtnNew.Name = "barBtnNew";
			this.barBtnNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
			// 
			// popupMenu1
			// 
			this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnNew),
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnEdit, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnView),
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
			this.panelHeader1.HelpTopicId = "Creditor_Maintenance.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// barMenuOthers
			// 
			resources.ApplyResources(this.barMenuOthers, "barMenuOthers");
			this.barMenuOthers.Id = 4;
			this.barMenuOthers.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnGrabGSTIDFromCustomWebsite)});
			this.barMenuOthers.MergeOrder = 2;
			this.barMenuOthers.Name = "barMenuOthers";
			// 
			// barBtnGrabGSTIDFromCustomWebsite
			// 
			resources.ApplyResources(this.barBtnGrabGSTIDFromCustomWebsite, "barBtnGrabGSTIDFromCustomWebsite");
			this.barBtnGrabGSTIDFromCustomWebsite.Id = 5;
			this.barBtnGrabGSTIDFromCustomWebsite.Name = "barBtnGrabGSTIDFromCustomWebsite";
			this.barBtnGrabGSTIDFromCustomWebsite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnGrabGSTIDFromCustomWebsite_ItemClick);
			// 
			// FormCreditorCmd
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
			this.Name = "FormCreditorCmd";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCreditorCmd_FormClosed);
			this.Load += new System.EventHandler(this.FormCreditorCmd_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCreditorCmd_KeyDown);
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

		#region Script Event Args

		/// <summary>
		/// Bundles the pieces a script may manipulate. Each reference is fixed in the constructor
		/// and exposed through read-only properties.
		/// </summary>
		public class FormEventArgs
		{
			private DevExpress.XtraBars.BarManager myBarManager;
			private DevExpress.XtraEditors.PanelControl myPanelAction;
			private DevExpress.XtraEditors.PanelControl myPanelGrid;
			private DevExpress.XtraGrid.GridControl myGridControl;
			private FormCreditorCmd myForm;
			private DBSetting myDBSetting;

			public FormEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormCreditorCmd form)
			{
				myDBSetting = dbSetting;
				myBarManager = barManager;
				myPanelAction = pnlAction;
				myPanelGrid = pnlGrid;
				myGridControl = gridControl;
				myForm = form;
			}

			public DBSetting DBSetting
			{
				get { return myDBSetting; }
			}

			public DevExpress.XtraBars.BarManager BarManager
			{
				get { return myBarManager; }
			}

			public DevExpress.XtraEditors.PanelControl PanelAction
			{
				get { return myPanelAction; }
			}

			public DevExpress.XtraEditors.PanelControl PanelGrid
			{
				get { return myPanelGrid; }
			}

			public DevExpress.XtraGrid.GridControl GridControl
			{
				get { return myGridControl; }
			}

			public FormCreditorCmd Form
			{
				get { return myForm; }
			}
		}

		/// <summary>
		/// Adds no members; its distinct type is what RunMethod receives for the OnFormInitialize
		/// hook.
		/// </summary>
		public class FormInitializeEventArgs : FormEventArgs
		{
			public FormInitializeEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormCreditorCmd form)
				: base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
			{
			}
		}

		/// <summary>
		/// Passed to OnFormClosed from FormCreditorCmd_FormClosed; like the other subclasses, it
		/// adds no members.
		/// </summary>
		public class FormClosedEventArgs : FormEventArgs
		{
			public FormClosedEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormCreditorCmd form)
				: base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
			{
			}
		}

		/// <summary>
		/// Passed to OnFormLoadData after each grid fill; adds no members to the base.
		/// </summary>
		public class FormLoadDataEventArgs : FormEventArgs
		{
			public FormLoadDataEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormCreditorCmd form)
				: base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
			{
			}
		}

		#endregion
	}
}
