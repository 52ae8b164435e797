/*
 * Provides the command window for AP payments: a panel of links for new, find and print-listing
 * actions, plus a grid panel that can be shown on demand with edit, view, preview, print, delete
 * and refresh buttons. Keys, the grid's right-click menu and the links all route to the same click
 * handlers, so the access-right checks in those handlers apply to every path. Each document action
 * loads an APPaymentEntity through APPaymentDataAccess and opens FormAPPaymentEdit in a ThreadForm
 * with a New, Edit or View action. A script object is given FormEventArgs subclasses at load, data
 * load, close and before preview, and through them it can reach the form's bar manager, panels and
 * grid. Static methods repeat the document actions for callers that have only a DBSetting and a
 * document key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
	/// <summary>
	/// Besides the window itself, the class carries the static document entry points and the
	/// argument types passed to the script hooks.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm]
	public class FormAPPaymentCmd : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Database context passed in the constructor; every data access, registry read, rights
		/// lookup and report call in this form uses it.
		/// </summary>
		private CYDETOR.Data.DBSetting myDBSetting;

		/// <summary>
		/// Created for "APPaymentCommandForm" before InitializeComponent; the OnFormLoadData,
		/// OnFormInitialize, OnFormClosed and BeforePreviewDocument hooks all run through this one
		/// instance.
		/// </summary>
		private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;

		/// <summary>
		/// Rights and login user for this database; its AccessRight gates every document action,
		/// and a listener on it keeps the report design items up to date.
		/// </summary>
		private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

		/// <summary>
		/// Container for components created with it in InitializeComponent (bar manager and popup
		/// menu); Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private CYDETOR.TelroNex.ARAP.APPayment.APPaymentGrid APPaymentGrid1;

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

		/// <summary>
		/// Right-click menu attached to the grid control in Load; barManager1_QueryShowPopupMenu
		/// decides which of its items appear or whether it opens at all.
		/// </summary>
		private DevExpress.XtraBars.PopupMenu popupMenu1;

		/// <summary>
		/// Mirrors the registry flag that decides whether the grid is filled and shown when the
		/// window loads.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit checkEditStartup;

		private DevExpress.XtraEditors.HyperLinkEdit lblFind;

		private DevExpress.XtraEditors.HyperLinkEdit lblNew;

		private DevExpress.XtraEditors.HyperLinkEdit lblPrint;

		private DevExpress.XtraEditors.PanelControl panelCmd;

		private DevExpress.XtraEditors.PanelControl panelControl1;

		/// <summary>
		/// Holds the grid and its buttons; its Visible flag also decides which function keys are
		/// active in FormAPPaymentCmd_KeyDown.
		/// </summary>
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
		/// The user authentication and script object are obtained before InitializeComponent, and
		/// the preview and print buttons get the DBSetting only after it, since the buttons do not
		/// exist until then. Opening the window writes an activity entry with kind "PP", zero keys
		/// and a localized message containing the login user ID.
		/// </summary>
		public FormAPPaymentCmd(CYDETOR.Data.DBSetting dbSetting)
		{
			this.myDBSetting = dbSetting;
			this.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			this.myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "APPaymentCommandForm");
			this.InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.previewButton.SetDBSetting(this.myDBSetting);
			this.printButton.SetDBSetting(this.myDBSetting);
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "A_P_Payment.htm");
			CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "PP", (long)0, (long)0, CYDETOR.Localization.Localizer.GetString((Enum)CYDETOR.TelroNex.ARAP.APPayment.APPaymentString.OpenedAPPaymentListWindow, new object[]
			{
				this.myUserAuthentication.LoginUserID
			}), "");
		}

		/// <summary>
		/// Runs once when the form is shown. The grid is initialised before its view events are
		/// hooked and before saved form settings are applied. With the startup flag set, the grid
		/// is filled and the OnFormLoadData hook runs before OnFormInitialize; with it cleared, no
		/// data is loaded here and labelShowGrid_Click loads it on first reveal. OnFormInitialize
		/// always runs last, after the report items have been set from the current rights.
		/// </summary>
		private void FormAPPaymentCmd_Load(object sender, EventArgs e)
		{
			CYDETOR.Controls.Utils.SetHottrackControls(new Control[]
			{
				this.lblNew,
				this.lblFind,
				this.lblPrint,
				this.labelShowGrid
			});
			this.APPaymentGrid1.Init(this.myDBSetting);
			this.APPaymentGrid1.GridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
			this.APPaymentGrid1.GridView.DoubleClick += new EventHandler(this.GridView_DoubleClick);
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.APPaymentGrid1.GridView);
			this.barManager1.SetPopupContextMenu(this.APPaymentGrid1.GridControl, this.popupMenu1);
			CYDETOR.TelroNex.FormUtils.FormSettings.Load("FormAPPaymentCmd.setting", this, false);
			// If the stored flag is true, assigning it to the check box raises
			// checkEditStartup_CheckedChanged, which writes the same value back to the registry.
			bool boolean = DBRegistry.Create(this.myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.CommandFormStartupID.APPaymentCommandFormStartupID());
			this.checkEditStartup.Checked = boolean;
			if (boolean)
			{
				this.APPaymentGrid1.FillGrid(false);
				// Inverts the grid panel's visibility as set from resources and saved settings,
				// the same toggle labelShowGrid_Click uses.
				this.panelGrid.Visible = !this.panelGrid.Visible;
				CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd.FormLoadDataEventArgs loadDataArgs = new CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd.FormLoadDataEventArgs(this.myDBSetting, this.barManager1, this.panelCmd, this.panelGrid, this.APPaymentGrid1.GridControl, this);
				this.myScriptObject.RunMethod("OnFormLoadData", new System.Type[]
				{
					loadDataArgs.GetType()
				}, new object[]
				{
					loadDataArgs
				});
			}
			this.RefreshDesignReport();
			// Registers the form as owner of the listener so later rights changes call
			// RefreshDesignReport again.
			this.myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(this.RefreshDesignReport), this);
			CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd.FormInitializeEventArgs e3 = new CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd.FormInitializeEventArgs(this.myDBSetting, this.barManager1, this.panelCmd, this.panelGrid, this.APPaymentGrid1.GridControl, this);
			this.myScriptObject.RunMethod("OnFormInitialize", new System.Type[]
			{
				e3.GetType()
			}, new object[]
			{
				e3
			});
		}

		/// <summary>
		/// Saves the form layout plus the grid's SplitRatio property under the same file name Load
		/// reads, then lets the script react with OnFormClosed.
		/// </summary>
		private void FormAPPaymentCmd_Closed(object sender, EventArgs e)
		{
			CYDETOR.TelroNex.FormUtils.FormSettings formSettings = new CYDETOR.TelroNex.FormUtils.FormSettings(this);
			formSettings.Add(this.APPaymentGrid1, "SplitRatio");
			formSettings.Save("FormAPPaymentCmd.setting");
			CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd.FormClosedEventArgs closedArgs = new CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd.FormClosedEventArgs(this.myDBSetting, this.barManager1, this.panelCmd, this.panelGrid, this.APPaymentGrid1.GridControl, this);
			this.myScriptObject.RunMethod("OnFormClosed", new System.Type[]
			{
				closedArgs.GetType()
			}, new object[]
			{
				closedArgs
			});
		}

		/// <summary>
		/// SelectedDocKey of -1 means no document row is focused; all five document buttons follow
		/// that single test, so they are disabled together on an empty grid.
		/// </summary>
		private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			bool flag = this.APPaymentGrid1.SelectedDocKey != -1L;
			this.editButton.Enabled = flag;
			this.viewButton.Enabled = flag;
			this.printButton.Enabled = flag;
			this.previewButton.Enabled = flag;
			this.deleteButton.Enabled = flag;
		}

		/// <summary>
		/// Shared by the Insert key, the New link and the popup's New item. A fresh entity is
		/// created before the edit window opens, and any failure there is shown against this form
		/// instead of propagating.
		/// </summary>
		private void labelNewAPPayment_Click(object sender, EventArgs e)
		{
			if (!this.myUserAuthentication.AccessRight.IsAccessible("AP_PMT_NEW", true))
			{
				return;
			}
			try
			{
				APPaymentEntity aPPayment = CYDETOR.TelroNex.ARAP.APPayment.APPaymentDataAccess.Create(this.myDBSetting).NewAPPayment();
				new CYDETOR.Application.ThreadForm(typeof(CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentEdit).AssemblyQualifiedName, new object[]
				{
					CYDETOR.TelroNex.ARAP.APPayment.APPaymentFormAction.New,
					aPPayment,
					this.myDBSetting
				}).Show();
			}
			catch (Exception ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Opens the find list modally and disposes it when it closes; nothing from the list is
		/// read back here.
		/// </summary>
		private void labelEditAPPayment_Click(object sender, EventArgs e)
		{
			using (CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentList formAPPaymentList = new CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentList(this.myDBSetting))
			{
				formAPPaymentList.ShowDialog(this);
			}
		}

		private void labelPrintAPPayment_Click(object sender, EventArgs e)
		{
			CommandCenter.PrintAPPaymentListing();
		}

		/// <summary>
		/// Data is loaded only when the grid has no data source and is about to be shown. Example:
		/// first click with no data fills the grid, runs OnFormLoadData and shows the panel; the
		/// second click only hides it; a third click shows it again without reloading, since
		/// DataSource is now set.
		/// </summary>
		private void labelShowGrid_Click(object sender, EventArgs e)
		{
			if (this.APPaymentGrid1.DataSource == null && !this.panelGrid.Visible)
			{
				this.APPaymentGrid1.FillGrid(false);
				CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd.FormLoadDataEventArgs loadDataArgs = new CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd.FormLoadDataEventArgs(this.myDBSetting, this.barManager1, this.panelCmd, this.panelGrid, this.APPaymentGrid1.GridControl, this);
				this.myScriptObject.RunMethod("OnFormLoadData", new System.Type[]
				{
					loadDataArgs.GetType()
				}, new object[]
				{
					loadDataArgs
				});
			}
			this.panelGrid.Visible = !this.panelGrid.Visible;
			if (this.panelGrid.Visible)
			{
				// Focus goes to the grid only when the panel has just become visible, so keyboard
				// navigation starts in the rows.
				this.APPaymentGrid1.GridControl.Focus();
			}
		}

		/// <summary>
		/// Persists the check box state at once, through a fresh registry object, on every change,
		/// including the one Load causes when it restores the stored value.
		/// </summary>
		private void checkEditStartup_CheckedChanged(object sender, EventArgs e)
		{
			CYDETOR.Data.DBRegistry dBRegistry = CYDETOR.Data.DBRegistry.Create(this.myDBSetting);
			CYDETOR.TelroNex.RegistryID.CommandFormStartupID.APPaymentCommandFormStartupID startupID = new CYDETOR.TelroNex.RegistryID.CommandFormStartupID.APPaymentCommandFormStartupID();
			startupID.NewValue = this.checkEditStartup.Checked;
			dBRegistry.SetValue(startupID);
		}

		/// <summary>
		/// Receives keys before child controls because KeyPreview is set in InitializeComponent.
		/// Escape, Insert, F3 and F4 work in either mode; the row-level keys map to button clicks
		/// only while the grid panel is visible. F7 prints the selected voucher when the grid is
		/// shown and the whole listing when it is hidden.
		/// </summary>
		private void FormAPPaymentCmd_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				base.Close();
				return;
			}
			if (e.KeyCode == Keys.Insert)
			{
				this.labelNewAPPayment_Click(this, EventArgs.Empty);
				return;
			}
			if (e.KeyCode == Keys.F3)
			{
				this.labelEditAPPayment_Click(this, EventArgs.Empty);
				return;
			}
			if (e.KeyCode == Keys.F4)
			{
				this.labelShowGrid_Click(this, EventArgs.Empty);
				return;
			}
			if (this.panelGrid.Visible)
			{
				if (e.KeyCode == Keys.F2)
				{
					this.editButton.PerformClick();
					return;
				}
				if (e.KeyCode == Keys.F12)
				{
					this.viewButton.PerformClick();
					return;
				}
				if (e.KeyCode == Keys.F8)
				{
					this.previewButton.PerformClick();
					return;
				}
				if (e.KeyCode == Keys.F7)
				{
					this.printButton.PerformClick();
					return;
				}
				if (e.KeyCode == Keys.Delete)
				{
					this.deleteButton.PerformClick();
					return;
				}
				if (e.KeyCode == Keys.F5)
				{
					this.refreshButton.PerformClick();
					return;
				}
			}
			else if (e.KeyCode == Keys.F7)
			{
				this.labelPrintAPPayment_Click(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The hit test keeps double-clicks on headers, the group panel or empty space from opening
		/// a document; only a hit inside a row triggers View.
		/// </summary>
		private void GridView_DoubleClick(object sender, EventArgs e)
		{
			if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(this.APPaymentGrid1.GridView).InRow)
			{
				this.viewButton.PerformClick();
			}
		}

		/// <summary>
		/// Runs for every popup the bar manager shows, so other menus are left alone. A row hit
		/// shows the five row items and a row indicator hit hides them, leaving New and Refresh;
		/// any other hit cancels the menu. Both branches set visibility explicitly because the
		/// value set for one popup carries over to the next.
		/// </summary>
		private void barManager1_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e)
		{
			if (e.Menu != this.popupMenu1)
			{
				return;
			}
			GridHitInfo gridHitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(this.APPaymentGrid1.GridView);
			if (gridHitInfo.InRow)
			{
				this.barBtnEdit.Visibility = this.barBtnView.Visibility = this.barBtnPreview.Visibility = this.barBtnPrint.Visibility = this.barBtnDelete.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				return;
			}
			if (gridHitInfo.HitTest == GridHitTest.RowIndicator)
			{
				this.barBtnEdit.Visibility = this.barBtnView.Visibility = this.barBtnPreview.Visibility = this.barBtnPrint.Visibility = this.barBtnDelete.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				return;
			}
			e.Cancel = true;
		}

		/// <summary>
		/// Forwards each menu item to the matching button or link handler, so the rights and
		/// selection checks there also apply to menu use.
		/// </summary>
		private void popupMenu_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (e.Item == this.barBtnNew)
			{
				this.labelNewAPPayment_Click(this, EventArgs.Empty);
				return;
			}
			if (e.Item == this.barBtnEdit)
			{
				this.editButton.PerformClick();
				return;
			}
			if (e.Item == this.barBtnView)
			{
				this.viewButton.PerformClick();
				return;
			}
			if (e.Item == this.barBtnPreview)
			{
				this.previewButton.PerformClick();
				return;
			}
			if (e.Item == this.barBtnPrint)
			{
				this.printButton.PerformClick();
				return;
			}
			if (e.Item == this.barBtnDelete)
			{
				this.deleteButton.PerformClick();
				return;
			}
			if (e.Item == this.barBtnRefresh)
			{
				this.refreshButton.PerformClick();
			}
		}

		/// <summary>
		/// The right check passes if AP_PMT_EDIT or AP_PMT_KNOCK_OFF is accessible with false as
		/// the second argument; only when both fail is AP_PMT_EDIT asked again with true. After
		/// that, a focused row is required.
		/// </summary>
		private void editButton_Click(object sender, EventArgs e)
		{
			bool isAccessible = this.myUserAuthentication.AccessRight.IsAccessible("AP_PMT_EDIT", false);
			bool isAccessible2 = this.myUserAuthentication.AccessRight.IsAccessible("AP_PMT_KNOCK_OFF", false);
			if (!isAccessible && !isAccessible2 && !this.myUserAuthentication.AccessRight.IsAccessible("AP_PMT_EDIT", true))
			{
				return;
			}
			long selectedDocKey = this.APPaymentGrid1.SelectedDocKey;
			if (selectedDocKey == -1L)
			{
				return;
			}
			try
			{
				CYDETOR.TelroNex.ARAP.APPayment.APPaymentDataAccess aPPaymentDataAccess = CYDETOR.TelroNex.ARAP.APPayment.APPaymentDataAccess.Create(this.myDBSetting);
				APPaymentEntity aPPayment = aPPaymentDataAccess.GetAPPayment(selectedDocKey);
                // Checks the document date against the fiscal year before anything else; an
                // exception here is caught below and shown, and the edit window is not opened.
                aPPaymentDataAccess.myFiscalYear.CheckTransactionDate(aPPayment.DocDate, "APPayment", this.myDBSetting, false);
                // A non-empty SourceType blocks editing unless the
                // AllowEditAndDeleteARAPDocumentsFromOtherSource registry flag is set; an empty
                // SourceType always passes this test.
                if (aPPayment.SourceType.Length != 0 && !CYDETOR.Data.DBRegistry.Create(this.myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource, new object[0]));
				}
				else
				{
					new CYDETOR.Application.ThreadForm(typeof(CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentEdit).AssemblyQualifiedName, new object[]
					{
						CYDETOR.TelroNex.ARAP.APPayment.APPaymentFormAction.Edit,
						aPPayment,
						this.myDBSetting
					}).Show();
				}
			}
			catch (System.Exception ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Needs the AP_PMT_VIEW right and a focused row; the document is loaded fresh from the
		/// database and opened read-only in View mode.
		/// </summary>
		private void viewButton_Click(object sender, EventArgs e)
		{
			if (!this.myUserAuthentication.AccessRight.IsAccessible("AP_PMT_VIEW", true))
			{
				return;
			}
			long selectedDocKey = this.APPaymentGrid1.SelectedDocKey;
			if (selectedDocKey == -1L)
			{
				return;
			}
			try
			{
				APPaymentEntity aPPayment = CYDETOR.TelroNex.ARAP.APPayment.APPaymentDataAccess.Create(this.myDBSetting).GetAPPayment(selectedDocKey);
				new CYDETOR.Application.ThreadForm(typeof(CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentEdit).AssemblyQualifiedName, new object[]
				{
					CYDETOR.TelroNex.ARAP.APPayment.APPaymentFormAction.View,
					aPPayment,
					this.myDBSetting
				}).Show();
			}
			catch (System.Exception ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Steps run in this order: right check, focused row, user confirmation, then loading and
		/// checks. Failure at the right check, row or confirmation returns silently, as does a
		/// failed reconciliation check on the detail lines; an other-source block shows an error.
		/// Any exception during loading or deleting is caught and shown.
		/// </summary>
		private void deleteButton_Click(object sender, EventArgs e)
		{
			if (!this.myUserAuthentication.AccessRight.IsAccessible("AP_PMT_DELETE", true))
			{
				return;
			}
			long selectedDocKey = this.APPaymentGrid1.SelectedDocKey;
			if (selectedDocKey == -1L)
			{
				return;
			}
			if (CYDETOR.Application.AppMessage.ShowConfirmMessage(this, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.ConfirmMsg_DeleteSelectedPaymentRecord, new object[0])))
			{
				try
				{
					CYDETOR.TelroNex.ARAP.APPayment.APPaymentDataAccess aPPaymentDataAccess = CYDETOR.TelroNex.ARAP.APPayment.APPaymentDataAccess.Create(this.myDBSetting);
					// Subscribes the tax-transaction confirmation form to this data-access
					// instance before the delete, so the prompt is available if the delete raises
					// that event.
					aPPaymentDataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
					APPaymentEntity aPPayment = aPPaymentDataAccess.GetAPPayment(selectedDocKey);
					if (!CYDETOR.TelroNex.GL.BankTransCommand.CheckDeletePaymentTableReconciliationStatus(this.myDBSetting, aPPayment.APPaymentDTLTable))
					{
                        return;
                    }
                    if (aPPayment.SourceType.Length != 0 && !CYDETOR.Data.DBRegistry.Create(this.myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
					{
						CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource, new object[0]));
					}
					else
					{
						aPPaymentDataAccess.DeleteAPPayment(selectedDocKey, this.myUserAuthentication.LoginUserID);
						// Called on the grid type, not on APPaymentGrid1, with a one-element array
						// holding the deleted key.
						CYDETOR.TelroNex.ARAP.APPayment.APPaymentGrid.RecordDeleted(new long[]
						{
							selectedDocKey
						});
					}
				}
				catch (System.Exception ex)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
				}
			}
		}

		/// <summary>
		/// Reloads the grid and runs OnFormLoadData on every refresh, so the script sees each
		/// reload just as at startup.
		/// </summary>
		private void refreshButton_Click(object sender, EventArgs e)
		{
			this.APPaymentGrid1.FillGrid(false);
			CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd.FormLoadDataEventArgs loadDataArgs = new CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd.FormLoadDataEventArgs(this.myDBSetting, this.barManager1, this.panelCmd, this.panelGrid, this.APPaymentGrid1.GridControl, this);
			this.myScriptObject.RunMethod("OnFormLoadData", new System.Type[]
			{
				loadDataArgs.GetType()
			}, new object[]
			{
				loadDataArgs
			});
		}

		/// <summary>
		/// Static counterpart of labelNewAPPayment_Click for callers without an open command form;
		/// it gets its own UserAuthentication and shows errors without an owner window.
		/// </summary>
		public static void NewDocument(CYDETOR.Data.DBSetting dbSetting)
		{
			if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AP_PMT_NEW", true))
			{
				return;
			}
			try
			{
				APPaymentEntity aPPayment = CYDETOR.TelroNex.ARAP.APPayment.APPaymentDataAccess.Create(dbSetting).NewAPPayment();
				new CYDETOR.Application.ThreadForm(typeof(CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentEdit).AssemblyQualifiedName, new object[]
				{
					CYDETOR.TelroNex.ARAP.APPayment.APPaymentFormAction.New,
					aPPayment,
					dbSetting
				}).Show();
			}
			catch (System.Exception ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Static counterpart of editButton_Click. The right check passes if any of four calls
		/// returns true: AP_PMT_EDIT and AP_PMT_KNOCK_OFF with false, then AP_PMT_EDIT and
		/// AP_PMT_KNOCK_OFF with true, asked in that order and stopping at the first success.
		/// </summary>
		public static void EditDocument(CYDETOR.Data.DBSetting dbSetting, long docKey)
		{
			CYDETOR.TelroNex.Authentication.UserAuthentication userAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			bool canEdit = userAuthentication.AccessRight.IsAccessible("AP_PMT_EDIT", false);
			bool canKnockOff = userAuthentication.AccessRight.IsAccessible("AP_PMT_KNOCK_OFF", false);
			if (!canEdit && !canKnockOff && !userAuthentication.AccessRight.IsAccessible("AP_PMT_EDIT", true) && !userAuthentication.AccessRight.IsAccessible("AP_PMT_KNOCK_OFF", true))
			{
				return;
			}
			try
			{
                APPaymentDataAccess aPPaymentDataAccess = APPaymentDataAccess.Create(dbSetting);
                APPaymentEntity aPPayment = aPPaymentDataAccess.GetAPPayment(docKey);
                aPPaymentDataAccess.myFiscalYear.CheckTransactionDate(aPPayment.DocDate, "APPayment", dbSetting, false);
				if (aPPayment.SourceType.Length != 0 && !CYDETOR.Data.DBRegistry.Create(dbSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource, new object[0]));
				}
				else
				{
					new CYDETOR.Application.ThreadForm(typeof(CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentEdit).AssemblyQualifiedName, new object[]
					{
						CYDETOR.TelroNex.ARAP.APPayment.APPaymentFormAction.Edit,
						aPPayment,
						dbSetting
					}).Show();
				}
			}
			catch (System.Exception ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Static counterpart of viewButton_Click; the key comes from the caller, so no selection
		/// test is made and an unknown key surfaces as a caught exception from GetAPPayment.
		/// </summary>
		public static void ViewDocument(CYDETOR.Data.DBSetting dbSetting, long docKey)
		{
			if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AP_PMT_VIEW", true))
			{
				return;
			}
			try
			{
                APPaymentEntity aPPayment = APPaymentDataAccess.Create(dbSetting).GetAPPayment(docKey);
				new CYDETOR.Application.ThreadForm(typeof(CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentEdit).AssemblyQualifiedName, new object[]
				{
					CYDETOR.TelroNex.ARAP.APPayment.APPaymentFormAction.View,
					aPPayment,
					dbSetting
				}).Show();
			}
			catch (System.Exception ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Reopens a document stored by TempDocument under "PP". A null dataset shows a cannot-find
		/// message. Otherwise the structure is patched, the entity is marked IsKIV, and the first
		/// APPayment row's state picks the mode: Added means New, any other state means Edit. Only
		/// DataAccessException is caught, so other exceptions reach the caller.
		/// </summary>
		public static void EditTempDocument(CYDETOR.Data.DBSetting dbSetting, long docKey)
		{
			try
			{
				DataSet dataSet = CYDETOR.TelroNex.Common.TempDocument.Create(dbSetting).Load("PP", docKey);
				if (dataSet != null)
				{
					CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd.CheckAndFixDocumentStructure(dataSet);
					APPaymentEntity aPPayment = new APPaymentEntity(dataSet, dbSetting);
					aPPayment.IsKIV = true;
                    APPaymentFormAction formAction;
					// Needs at least one APPayment row; Rows[0] on an empty table throws
					// IndexOutOfRangeException, which this catch does not handle.
					if (dataSet.Tables["APPayment"].Rows[0].RowState == DataRowState.Added)
					{
                        formAction = APPaymentFormAction.New;
					}
					else
					{
						formAction = CYDETOR.TelroNex.ARAP.APPayment.APPaymentFormAction.Edit;
					}
					new CYDETOR.Application.ThreadForm(typeof(CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentEdit).AssemblyQualifiedName, new object[]
					{
						formAction,
						aPPayment,
						dbSetting
					}).Show();
				}
				else
				{
					CYDETOR.Application.AppMessage.ShowMessage((IWin32Window)null, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.ShowMsg_CannotFindRecord, new object[0]));
				}
			}
			catch (CYDETOR.Data.DataAccessException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Adds each listed column, typed and empty, to APPayment or APPaymentDTL only when it is
		/// absent, so a second call changes nothing. Both tables must exist in the dataset, since
		/// each test indexes them by name without a null check.
		/// </summary>
		protected static void CheckAndFixDocumentStructure(DataSet ds)
		{
			if (!ds.Tables["APPayment"].Columns.Contains("GLTrxID"))
			{
				ds.Tables["APPayment"].Columns.Add("GLTrxID", typeof(long));
			}
			if (!ds.Tables["APPayment"].Columns.Contains("ReferISJEDocKey"))
			{
				ds.Tables["APPayment"].Columns.Add("ReferISJEDocKey", typeof(long));
			}
			if (!ds.Tables["APPayment"].Columns.Contains("ReferISJEDocNo"))
			{
				ds.Tables["APPayment"].Columns.Add("ReferISJEDocNo", typeof(string));
			}
			if (!ds.Tables["APPayment"].Columns.Contains("ReferISJEIsNonTaxableSupply"))
			{
				ds.Tables["APPayment"].Columns.Add("ReferISJEIsNonTaxableSupply", typeof(string));
			}
			if (!ds.Tables["APPayment"].Columns.Contains("ReferCNReason"))
			{
				ds.Tables["APPayment"].Columns.Add("ReferCNReason", typeof(string));
			}
			if (!ds.Tables["APPaymentDTL"].Columns.Contains("BankChargeTaxType"))
			{
				ds.Tables["APPaymentDTL"].Columns.Add("BankChargeTaxType", typeof(string));
			}
			if (!ds.Tables["APPaymentDTL"].Columns.Contains("BankChargeTaxRate"))
			{
				ds.Tables["APPaymentDTL"].Columns.Add("BankChargeTaxRate", typeof(decimal));
			}
			if (!ds.Tables["APPaymentDTL"].Columns.Contains("BankChargeTax"))
			{
				ds.Tables["APPaymentDTL"].Columns.Add("BankChargeTax", typeof(decimal));
			}
			if (!ds.Tables["APPaymentDTL"].Columns.Contains("BankChargeTaxRefNo"))
			{
				ds.Tables["APPaymentDTL"].Columns.Add("BankChargeTaxRefNo", typeof(string));
			}
		}

		private void barBtnDesignPaymentVoucherReport_ItemClick(object sender, ItemClickEventArgs e)
		{
			CYDETOR.TelroNex.Report.ReportTool.DesignReport("Payment Voucher", this.myDBSetting);
		}

		private void barBtnDesignListingStyleReport_ItemClick(object sender, ItemClickEventArgs e)
		{
			CYDETOR.TelroNex.Report.ReportTool.DesignReport("AP Payment Listing", this.myDBSetting);
		}

		/// <summary>
		/// Shows the report option dialog on the option object of a new report command and then
		/// saves it, whatever the dialog returned.
		/// </summary>
		private void barBtnReportOption_ItemClick(object sender, ItemClickEventArgs e)
		{
			CYDETOR.TelroNex.ARAP.APPayment.APPaymentReportCommand aPPaymentReportCommand = CYDETOR.TelroNex.ARAP.APPayment.APPaymentReportCommand.Create(this.myDBSetting);
			CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(aPPaymentReportCommand.ReportOption);
			aPPaymentReportCommand.SaveReportOption();
		}

		private void lblNew_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
			this.labelNewAPPayment_Click(null, null);
		}

		private void lblFind_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
			this.labelEditAPPayment_Click(null, null);
		}

		private void lblPrint_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
			this.labelPrintAPPayment_Click(null, null);
		}

		/// <summary>
		/// Previews the cash book payment voucher linked to the payment, not the payment itself:
		/// the print count, report DocKey and data source all use CBKey, while EmailAndFaxInfo uses
		/// the payment's DocKey. The printed-document right is tested only when the system policy
		/// enables it and the CB document has been printed at least once. Example: policy on and
		/// print count 2 needs GL_CB_PRINTED_PREVIEW; print count 0 skips that test.
		/// </summary>
		private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			long selectedDocKey = this.APPaymentGrid1.SelectedDocKey;
			if (selectedDocKey == -1L)
			{
				return;
			}
			if (!this.myUserAuthentication.AccessRight.IsAccessible("AP_PMT_DOC_REPORT_PREVIEW", this))
			{
				return;
			}
			try
			{
				APPaymentEntity aPPayment = CYDETOR.TelroNex.ARAP.APPayment.APPaymentDataAccess.Create(this.myDBSetting).GetAPPayment(selectedDocKey);
				CYDETOR.TelroNex.ARAP.APPayment.APPaymentReportCommand aPPaymentReportCommand = CYDETOR.TelroNex.ARAP.APPayment.APPaymentReportCommand.Create(this.myDBSetting);
				CYDETOR.TelroNex.GL.CashBook.CashBookReportCommand cashBookReportCommand = CYDETOR.TelroNex.GL.CashBook.CashBookReportCommand.Create(this.myDBSetting, new CYDETOR.TelroNex.GL.CashBook.CashBookReportCriteria(this.myDBSetting), aPPaymentReportCommand.ReportOption);
				if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "CB", CYDETOR.Data.Convert.ToInt64(aPPayment.CBKey)) > 0L && !this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PREVIEW", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.BaseStringId.IsAccessibleMessage_PreviewPrintedDocument, new object[0])))
				{
                    return;
				}
				CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GL.CashBook.CashBookString.PaymentVoucher, new object[]
				{
					aPPayment.DocNo
				}), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
				reportInfo.UpdatePrintCountTableName = "CB";
				reportInfo.EmailAndFaxInfo = CYDETOR.TelroNex.ARAP.APPayment.APPaymentReportCommand.GetEmailAndFaxInfo(aPPayment.DocKey, this.myDBSetting);
				reportInfo.DocKey = CYDETOR.Data.Convert.ToInt64(aPPayment.CBKey);
				reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(this.CheckBeforePrint);
				reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(this.CheckBeforeExport);
				CYDETOR.TelroNex.ARAP.APPayment.BeforePreviewDocumentEventArgs beforePreviewDocumentEventArgs = new CYDETOR.TelroNex.ARAP.APPayment.BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
				this.myScriptObject.RunMethod("BeforePreviewDocument", new System.Type[]
				{
					beforePreviewDocumentEventArgs.GetType()
				}, new object[]
				{
					beforePreviewDocumentEventArgs
				});
				// Stored on the report info so CheckBeforePrint and CheckBeforeExport can read the
				// AllowPrint and AllowExport values the script set.
				reportInfo.Tag = beforePreviewDocumentEventArgs;
				// The script can veto the preview by clearing AllowPreview; the method then
				// returns with no message.
				if (beforePreviewDocumentEventArgs.AllowPreview)
				{
					CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Payment Voucher", cashBookReportCommand.GetPaymentVoucherReportDataSource("Payment Voucher", new long[]
					{
						CYDETOR.Data.Convert.ToInt64(aPPayment.CBKey)
					}), this.myDBSetting, e.DefaultReport, false, aPPaymentReportCommand.ReportOption, reportInfo);
				}
			}
			catch (CYDETOR.Data.DataAccessException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Called through CheckBeforePrintEvent; it relies on Tag holding the
		/// BeforePreviewDocumentEventArgs set in previewButton_Preview, so the cast fails for a
		/// report info built elsewhere. The script veto is tested first, then the
		/// GL_CB_PRINTED_PRINT right, needed only when the policy is on and the CB document has
		/// already been printed.
		/// </summary>
		private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
		{
			if (!((CYDETOR.TelroNex.ARAP.APPayment.BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
			{
				return false;
			}
			if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "CB", reportInfo.DocKey) > 0L && !this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PRINT", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.BaseStringId.IsAccessibleMessage_PrintPrintedDocument, new object[0])))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same two gates as CheckBeforePrint for export: the script's AllowExport flag first, then
		/// GL_CB_PRINTED_EXPORT when the policy is on and the CB print count is above zero.
		/// </summary>
		private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
		{
			if (!((CYDETOR.TelroNex.ARAP.APPayment.BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
			{
				return false;
			}
			if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "CB", reportInfo.DocKey) > 0L && !this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_EXPORT", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.BaseStringId.IsAccessibleMessage_ExportPrintedDocument, new object[0])))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Prints the linked cash book voucher by CBKey after the AP_PMT_DOC_REPORT_PRINT check.
		/// This method itself runs no BeforePreviewDocument hook and no printed-document count
		/// check, unlike the preview path; only DataAccessException is caught.
		/// </summary>
		private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			long selectedDocKey = this.APPaymentGrid1.SelectedDocKey;
			if (selectedDocKey == -1L)
			{
				return;
			}
			if (!this.myUserAuthentication.AccessRight.IsAccessible("AP_PMT_DOC_REPORT_PRINT", this))
			{
				return;
			}
			try
			{
				APPaymentEntity aPPayment = CYDETOR.TelroNex.ARAP.APPayment.APPaymentDataAccess.Create(this.myDBSetting).GetAPPayment(selectedDocKey);
				CYDETOR.TelroNex.ARAP.APPayment.APPaymentReportCommand aPPaymentReportCommand = CYDETOR.TelroNex.ARAP.APPayment.APPaymentReportCommand.Create(this.myDBSetting);
				CYDETOR.TelroNex.GL.CashBook.CashBookReportCommand cashBookReportCommand = CYDETOR.TelroNex.GL.CashBook.CashBookReportCommand.Create(this.myDBSetting, new CYDETOR.TelroNex.GL.CashBook.CashBookReportCriteria(this.myDBSetting), aPPaymentReportCommand.ReportOption);
				cashBookReportCommand.PrintPaymentVoucher(CYDETOR.Data.Convert.ToInt64(aPPayment.CBKey), e.DefaultReport, CYDETOR.TelroNex.ARAP.APPayment.APPaymentReportCommand.GetEmailAndFaxInfo(aPPayment.DocKey, this.myDBSetting));
			}
			catch (CYDETOR.Data.DataAccessException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Runs at load and again each time the AccessRight listener fires; both design items
		/// follow the single TOOLS_RPT_SHOW right, while the report option item is left visible.
		/// </summary>
		public virtual void RefreshDesignReport()
		{
			bool isAccessible = this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
			this.barBtnDesignPaymentVoucherReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(isAccessible);
			this.barBtnDesignListingStyleReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(isAccessible);
		}

		/// <summary>
		/// Draws the grid's group panel text through the shared helper, using this form's database
		/// context.
		/// </summary>
		private void APPaymentGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
		{
			CYDETOR.TelroNex.CommonAccounting.CommonGridViewHelper.DrawGroupPanelString(sender, e, this.myDBSetting);
		}

		/// <summary>
		/// Disposes the designer container, including the bar manager and popup menu created on it,
		/// before the base form releases its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the designer layout and wires every handler used above, including the button
		/// clicks, the link OpenLink events, the popup item routing, QueryShowPopupMenu and the
		/// form's Load, Closed and KeyDown events. KeyPreview is set here, which
		/// FormAPPaymentCmd_KeyDown depends on, and both report buttons are given the "Payment
		/// Voucher" report type.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd));
			this.panelGrid = new DevExpress.XtraEditors.PanelControl();
			this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
			this.APPaymentGrid1 = new CYDETOR.TelroNex.ARAP.APPayment.APPaymentGrid();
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
			((System.ComponentModel.ISupportInitialize)this.panelGrid).BeginInit();
			this.panelGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.checkEditStartup.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.panelCmd).BeginInit();
			this.panelCmd.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.lblPrint.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblFind.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lblNew.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.barManager1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.popupMenu1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.panelControl1).BeginInit();
			this.panelControl1.SuspendLayout();
			base.SuspendLayout();
			this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelGrid.Controls.Add(this.previewButton);
			this.panelGrid.Controls.Add(this.APPaymentGrid1);
			this.panelGrid.Controls.Add(this.refreshButton);
			this.panelGrid.Controls.Add(this.checkEditStartup);
			this.panelGrid.Controls.Add(this.viewButton);
			this.panelGrid.Controls.Add(this.printButton);
			this.panelGrid.Controls.Add(this.deleteButton);
			this.panelGrid.Controls.Add(this.editButton);
			resources.ApplyResources(this.panelGrid, "panelGrid");
			this.panelGrid.Name = "panelGrid";
			resources.ApplyResources(this.previewButton, "previewButton");
			this.previewButton.Name = "previewButton";
			this.previewButton.ReportType = "Payment Voucher";
			this.previewButton.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
			resources.ApplyResources(this.APPaymentGrid1, "APPaymentGrid1");
			this.APPaymentGrid1.AutoReload = true;
			this.APPaymentGrid1.Criteria = null;
			this.APPaymentGrid1.DataSource = null;
			this.APPaymentGrid1.MultiSelect = false;
			this.APPaymentGrid1.Name = "APPaymentGrid1";
			this.APPaymentGrid1.ShowDetailField = false;
            this.APPaymentGrid1.SplitRatio = 0.2152778f;
            this.APPaymentGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.APPaymentGrid1_DrawGroupPanelEvent);
			resources.ApplyResources(this.refreshButton, "refreshButton");
			this.refreshButton.Name = "refreshButton";
			this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
			resources.ApplyResources(this.checkEditStartup, "checkEditStartup");
			this.checkEditStartup.Name = "checkEditStartup";
			this.checkEditStartup.Properties.Caption = resources.GetString("checkEditStartup.Properties.Caption");
			this.checkEditStartup.CheckedChanged += new System.EventHandler(this.checkEditStartup_CheckedChanged);
			resources.ApplyResources(this.viewButton, "viewButton");
			this.viewButton.Name = "viewButton";
			this.viewButton.Click += new System.EventHandler(this.viewButton_Click);
			resources.ApplyResources(this.printButton, "printButton");
			this.printButton.Name = "printButton";
			this.printButton.ReportType = "Payment Voucher";
			this.printButton.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);
			this.deleteButton.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("deleteButton.Appearance.ForeColor");
			this.deleteButton.Appearance.Options.UseForeColor = true;
			resources.ApplyResources(this.deleteButton, "deleteButton");
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			resources.ApplyResources(this.editButton, "editButton");
			this.editButton.Name = "editButton";
			this.editButton.Click += new System.EventHandler(this.editButton_Click);
			this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCmd.Controls.Add(this.lblPrint);
			this.panelCmd.Controls.Add(this.lblFind);
			this.panelCmd.Controls.Add(this.lblNew);
			this.panelCmd.Controls.Add(this.labelShowGrid);
			this.panelCmd.Controls.Add(this.label1);
			resources.ApplyResources(this.panelCmd, "panelCmd");
			this.panelCmd.Name = "panelCmd";
			resources.ApplyResources(this.lblPrint, "lblPrint");
			this.lblPrint.Name = "lblPrint";
			this.lblPrint.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("lblPrint.Properties.Appearance.BackColor");
			this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
			this.lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.lblPrint.Properties.LinkColor = System.Drawing.Color.Black;
			this.lblPrint.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblPrint_OpenLink);
			resources.ApplyResources(this.lblFind, "lblFind");
			this.lblFind.Name = "lblFind";
			this.lblFind.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("lblFind.Properties.Appearance.BackColor");
			this.lblFind.Properties.Appearance.Options.UseBackColor = true;
			this.lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.lblFind.Properties.LinkColor = System.Drawing.Color.Black;
			this.lblFind.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblFind_OpenLink);
			resources.ApplyResources(this.lblNew, "lblNew");
			this.lblNew.EnterMoveNextControl = true;
			this.lblNew.Name = "lblNew";
			this.lblNew.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("lblNew.Properties.Appearance.BackColor");
			this.lblNew.Properties.Appearance.Options.UseBackColor = true;
			this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.lblNew.Properties.LinkColor = System.Drawing.Color.DarkGoldenrod;
			this.lblNew.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblNew_OpenLink);
			resources.ApplyResources(this.labelShowGrid, "labelShowGrid");
			this.labelShowGrid.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelShowGrid.ForeColor = System.Drawing.Color.Black;
			this.labelShowGrid.Name = "labelShowGrid";
			this.labelShowGrid.Click += new System.EventHandler(this.labelShowGrid_Click);
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.Color.FromArgb(56, 115, 250);
			this.label1.Name = "label1";
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[]
			{
				this.bar1
			});
			this.barManager1.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[]
			{
				(DevExpress.XtraBars.BarManagerCategory)resources.GetObject("barManager1.Categories")
			});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[]
			{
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
				this.barBtnPreview
			});
			this.barManager1.MainMenu = this.bar1;
			this.barManager1.MaxItemId = 6;
			this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
			this.bar1.BarName = "Custom 1";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(this.barMenuReport, true)
			});
			this.bar1.OptionsBar.MultiLine = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar1, "bar1");
			resources.ApplyResources(this.barMenuReport, "barMenuReport");
			this.barMenuReport.Id = 0;
			this.barMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignPaymentVoucherReport),
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport),
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReportOption, true)
			});
			this.barMenuReport.MergeOrder = 1;
			this.barMenuReport.Name = "barMenuReport";
			resources.ApplyResources(this.barBtnDesignPaymentVoucherReport, "barBtnDesignPaymentVoucherReport");
			this.barBtnDesignPaymentVoucherReport.Id = 3;
			this.barBtnDesignPaymentVoucherReport.Name = "barBtnDesignPaymentVoucherReport";
			this.barBtnDesignPaymentVoucherReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignPaymentVoucherReport_ItemClick);
			resources.ApplyResources(this.barBtnDesignListingStyleReport, "barBtnDesignListingStyleReport");
			this.barBtnDesignListingStyleReport.Id = 1;
			this.barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
			this.barBtnDesignListingStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignListingStyleReport_ItemClick);
			resources.ApplyResources(this.barBtnReportOption, "barBtnReportOption");
			this.barBtnReportOption.Id = 2;
			this.barBtnReportOption.Name = "barBtnReportOption";
			this.barBtnReportOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnReportOption_ItemClick);
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			resources.ApplyResources(this.barBtnEdit, "barBtnEdit");
			this.barBtnEdit.CategoryGuid = new System.Guid("60f76d74-c264-4be4-b61c-4ad56c57c071");
			this.barBtnEdit.Id = 0;
			this.barBtnEdit.Name = "barBtnEdit";
			this.barBtnEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
			resources.ApplyResources(this.barBtnView, "barBtnView");
			this.barBtnView.CategoryGuid = new System.Guid("60f76d74-c264-4be4-b61c-4ad56c57c071");
			this.barBtnView.Id = 1;
			this.barBtnView.Name = "barBtnView";
			this.barBtnView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
			resources.ApplyResources(this.barBtnPrint, "barBtnPrint");
			this.barBtnPrint.CategoryGuid = new System.Guid("60f76d74-c264-4be4-b61c-4ad56c57c071");
			this.barBtnPrint.Id = 2;
			this.barBtnPrint.Name = "barBtnPrint";
			this.barBtnPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
			resources.ApplyResources(this.barBtnDelete, "barBtnDelete");
			this.barBtnDelete.CategoryGuid = new System.Guid("60f76d74-c264-4be4-b61c-4ad56c57c071");
			this.barBtnDelete.Id = 3;
			this.barBtnDelete.Name = "barBtnDelete";
			this.barBtnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
			resources.ApplyResources(this.barBtnRefresh, "barBtnRefresh");
			this.barBtnRefresh.CategoryGuid = new System.Guid("60f76d74-c264-4be4-b61c-4ad56c57c071");
			this.barBtnRefresh.Id = 4;
			this.barBtnRefresh.Name = "barBtnRefresh";
			this.barBtnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
			resources.ApplyResources(this.barBtnNew, "barBtnNew");
			this.barBtnNew.Id = 4;
			this.barBtnNew.Name = "barBtnNew";
			this.barBtnNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
			resources.ApplyResources(this.barBtnPreview, "barBtnPreview");
			this.barBtnPreview.Id = 5;
			this.barBtnPreview.Name = "barBtnPreview";
			this.barBtnPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
			this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnNew),
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnEdit, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnView),
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPreview),
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPrint),
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDelete),
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnRefresh, true)
			});
			this.popupMenu1.Manager = this.barManager1;
			this.popupMenu1.Name = "popupMenu1";
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.panelGrid);
			this.panelControl1.Controls.Add(this.panelCmd);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
			this.panelHeader1.HelpTopicId = "A_P_Payment.htm";
			this.panelHeader1.Name = "panelHeader1";
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			base.Controls.Add(this.panelControl1);
			base.Controls.Add(this.panelHeader1);
			base.Controls.Add(this.barDockControlLeft);
			base.Controls.Add(this.barDockControlRight);
			base.Controls.Add(this.barDockControlBottom);
			base.Controls.Add(this.barDockControlTop);
			base.KeyPreview = true;
			base.Name = "FormAPPaymentCmd";
			base.Closed += new System.EventHandler(this.FormAPPaymentCmd_Closed);
			base.Load += new System.EventHandler(this.FormAPPaymentCmd_Load);
			base.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAPPaymentCmd_KeyDown);
			((System.ComponentModel.ISupportInitialize)this.panelGrid).EndInit();
			this.panelGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.checkEditStartup.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.panelCmd).EndInit();
			this.panelCmd.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.lblPrint.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.lblFind.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.lblNew.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.barManager1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.popupMenu1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.panelControl1).EndInit();
			this.panelControl1.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Argument object handed to script hooks; it exposes the database context, bar manager,
		/// command panel, grid panel, grid control and the form itself, so a script can change
		/// menus, layout or grid contents. All values are fixed at construction and read-only.
		/// </summary>
		public class FormEventArgs
		{
			private DevExpress.XtraBars.BarManager myBarManager;

			private DevExpress.XtraEditors.PanelControl myPanelAction;

			private DevExpress.XtraEditors.PanelControl myPanelGrid;

			private DevExpress.XtraGrid.GridControl myGridControl;

			private CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd myForm;

			private CYDETOR.Data.DBSetting myDBSetting;

			/// <summary>
			/// Stores references only; the form passes its live controls, so changes a script makes
			/// through these properties act directly on the open window.
			/// </summary>
			public FormEventArgs(CYDETOR.Data.DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd form)
			{
				this.myDBSetting = dbSetting;
				this.myBarManager = barManager;
				this.myPanelAction = pnlAction;
				this.myPanelGrid = pnlGrid;
				this.myGridControl = gridControl;
				this.myForm = form;
			}

			public CYDETOR.Data.DBSetting DBSetting
			{
				get
				{
					return this.myDBSetting;
				}
			}

			public DevExpress.XtraBars.BarManager BarManager
			{
				get
				{
					return this.myBarManager;
				}
			}

			public DevExpress.XtraEditors.PanelControl PanelAction
			{
				get
				{
					return this.myPanelAction;
				}
			}

			public DevExpress.XtraEditors.PanelControl PanelGrid
			{
				get
				{
					return this.myPanelGrid;
				}
			}

			public DevExpress.XtraGrid.GridControl GridControl
			{
				get
				{
					return this.myGridControl;
				}
			}

			public CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd Form
			{
				get
				{
					return this.myForm;
				}
			}
		}

		/// <summary>
		/// Passed to OnFormInitialize, which Load calls after data loading and the report item
		/// refresh.
		/// </summary>
		public class FormInitializeEventArgs : CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd.FormEventArgs
		{
			public FormInitializeEventArgs(CYDETOR.Data.DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd form) : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
			{
			}
		}

		/// <summary>
		/// Passed to OnFormClosed after the form settings have been saved.
		/// </summary>
		public class FormClosedEventArgs : CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd.FormEventArgs
		{
			public FormClosedEventArgs(CYDETOR.Data.DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd form) : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
			{
			}
		}

		/// <summary>
		/// Passed to OnFormLoadData after each grid fill, whether it comes from startup, the first
		/// reveal of the grid or the refresh button. The subclass's runtime type is the one placed
		/// in the type list given to RunMethod.
		/// </summary>
		public class FormLoadDataEventArgs : CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd.FormEventArgs
		{
			public FormLoadDataEventArgs(CYDETOR.Data.DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd form) : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
			{
			}
		}
	}
}
