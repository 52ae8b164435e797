/*
 * Runs the command window for AP refunds. It shows a panel of links and an optional grid of refund
 * documents, and sends each new, find, edit, view, delete, preview and print request through
 * access-right checks before it opens FormAPRefundEdit through ThreadForm or runs a report. The
 * constructor stores the DB setting, the user authentication and a script object, and every
 * handler uses them. Load wires up the grid, restores the layout and fires the OnFormLoadData and
 * OnFormInitialize script hooks. Closed saves the split ratio and fires OnFormClosed. Popup items,
 * hyperlinks and shortcut keys reuse the button and link handlers, and static methods give the
 * new, edit and view paths to callers that have no form instance.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.Application;
using CYDETOR.Controls;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.CommandFormStartupID;
using CYDETOR.TelroNex.RegistryID.Misc;

using CYDETOR.TelroNex.Scripting;

#endregion

namespace CYDETOR.TelroNex.ARAP.APRefund {
	[SingleInstanceThreadForm]
	public class FormAPRefundCmd : DevExpress.XtraEditors.XtraForm {
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Refund grid. Its SelectedDocKey is -1 when no row is focused, and every row action
		/// checks for that value before loading a document.
		/// </summary>
		private APRefundGrid APRefundGrid1;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
		private CYDETOR.TelroNex.Controls.PrintButton printButton;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
		private DevExpress.XtraBars.BarButtonItem barBtnDesignReceiptVoucherReport;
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
		/// <summary>
		/// Panel that holds the command links. Script hooks receive it as PanelAction.
		/// </summary>
		private DevExpress.XtraEditors.PanelControl panelCmd;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		/// <summary>
		/// Holds the grid and its buttons. Its Visible state decides whether F2, F12, F8, F7,
		/// Delete and F5 act on the grid or are ignored.
		/// </summary>
		private DevExpress.XtraEditors.PanelControl panelGrid;
		private DevExpress.XtraEditors.SimpleButton deleteButton;
		private DevExpress.XtraEditors.SimpleButton editButton;
		private DevExpress.XtraEditors.SimpleButton refreshButton;
		private DevExpress.XtraEditors.SimpleButton viewButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelShowGrid;

		#region Private Fields
		/// <summary>
		/// Passed to every data access, registry, report and script call that this form makes.
		/// </summary>
		private CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// Script object created under the name "APRefundCommandForm". The Load, Closed, refresh,
		/// show-grid and preview paths call methods on it by name.
		/// </summary>
		private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
		/// <summary>
		/// Supplies the access-right checks and the login user ID used for logging and deletion.
		/// </summary>
		private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
		#endregion
        private DevExpress.XtraBars.BarButtonItem barBtnNew;
        private DevExpress.XtraBars.BarButtonItem barBtnPreview;

        #region Public Constructor
        /// <summary>
        /// Creates the authentication and script objects before InitializeComponent, so they exist
        /// before any control event can fire. SetDBSetting is called on the preview and print
        /// buttons only after InitializeComponent, because that is where those buttons are created.
        /// </summary>
        public FormAPRefundCmd(CYDETOR.Data.DBSetting dbSetting) {
			this.myDBSetting = dbSetting;
			this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			this.myScriptObject = ScriptManager.CreateObject(dbSetting, "APRefundCommandForm");
	
			InitializeComponent();						
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			
			this.previewButton.SetDBSetting(myDBSetting);
			this.printButton.SetDBSetting(myDBSetting);
			
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "A_P_Refund_Entry.htm");
			
			// Writes an activity entry saying the user opened the list window. It uses the same
			// "PF" code under which EditTempDocument loads held documents.
			ActivityStream.Activity.Log(this.myDBSetting, "PF", 0, 0, 
				Localizer.GetString(APRefundString.OpenedAPRefundListWindow, myUserAuthentication.LoginUserID), "");
		}		
        #endregion

        #region FormEventArgs
        /// <summary>
        /// Argument object passed to the script hooks. It carries the DB setting, bar manager,
        /// command panel (PanelAction), grid panel (PanelGrid), grid control and the form itself.
        /// The three subclasses add no members. Callers pass the runtime type in the Type array
        /// given to RunMethod, so each hook is looked up with its own argument type.
        /// </summary>
        public class FormEventArgs {
            private DevExpress.XtraBars.BarManager myBarManager;
            private DevExpress.XtraEditors.PanelControl myPanelAction;
            private DevExpress.XtraEditors.PanelControl myPanelGrid;
            private DevExpress.XtraGrid.GridControl myGridControl;
            private FormAPRefundCmd myForm;
            private CYDETOR.Data.DBSetting myDBSetting;

            /// <summary>
            /// Callers always pass panelCmd as pnlAction and panelGrid as pnlGrid.
            /// </summary>
            public FormEventArgs(
                CYDETOR.Data.DBSetting dbSetting,
                DevExpress.XtraBars.BarManager barManager,
                DevExpress.XtraEditors.PanelControl pnlAction,
                DevExpress.XtraEditors.PanelControl pnlGrid,
                DevExpress.XtraGrid.GridControl gridControl,
                FormAPRefundCmd form
            ) {
                this.myDBSetting = dbSetting;
                this.myBarManager = barManager;
                this.myPanelAction = pnlAction;
                this.myPanelGrid = pnlGrid;
                this.myGridControl = gridControl;
                this.myForm = form;
            }

            public CYDETOR.Data.DBSetting DBSetting {
                get { return myDBSetting; }
            }

            public DevExpress.XtraBars.BarManager BarManager {
                get { return myBarManager; }
            }

            public DevExpress.XtraEditors.PanelControl PanelAction {
                get { return myPanelAction; }
            }

            public DevExpress.XtraEditors.PanelControl PanelGrid {
                get { return myPanelGrid; }
            }

            public DevExpress.XtraGrid.GridControl GridControl {
                get { return myGridControl; }
            }

            public FormAPRefundCmd Form {
                get { return myForm; }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(
                CYDETOR.Data.DBSetting dbSetting,
                DevExpress.XtraBars.BarManager barManager,
                DevExpress.XtraEditors.PanelControl pnlAction,
                DevExpress.XtraEditors.PanelControl pnlGrid,
                DevExpress.XtraGrid.GridControl gridControl,
                FormAPRefundCmd form
            )
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form) { 
            }
        }

        public class FormClosedEventArgs : FormEventArgs {
            public FormClosedEventArgs(
                CYDETOR.Data.DBSetting dbSetting,
                DevExpress.XtraBars.BarManager barManager,
                DevExpress.XtraEditors.PanelControl pnlAction,
                DevExpress.XtraEditors.PanelControl pnlGrid,
                DevExpress.XtraGrid.GridControl gridControl,
                FormAPRefundCmd form
            )
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form) { 
            }
        }

        public class FormLoadDataEventArgs : FormEventArgs {
            public FormLoadDataEventArgs(
                CYDETOR.Data.DBSetting dbSetting,
                DevExpress.XtraBars.BarManager barManager,
                DevExpress.XtraEditors.PanelControl pnlAction,
                DevExpress.XtraEditors.PanelControl pnlGrid,
                DevExpress.XtraGrid.GridControl gridControl,
                FormAPRefundCmd form
            )
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form) { 
            }
        }
        #endregion

        #region Events
        #region Form Event
        /// <summary>
        /// Grid events are attached after APRefundGrid1.Init. The popup menu is bound to the grid
        /// control so that barManager1_QueryShowPopupMenu can decide which items to show.
        /// </summary>
        private void FormAPRefundCmd_Load(object sender, System.EventArgs e) {
			CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { lblNew, lblFind, lblPrint, labelShowGrid });

			APRefundGrid1.Init(myDBSetting);

			APRefundGrid1.GridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
			APRefundGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);
			APRefundGrid1.GridView.EnableRightMouseDownAsRowSelect();
			
			barManager1.SetPopupContextMenu(APRefundGrid1.GridControl, popupMenu1);

			// Restores the saved form layout from the same file name that FormAPRefundCmd_Closed
			// writes.
			CYDETOR.TelroNex.FormUtils.FormSettings.Load("FormAPRefundCmd.setting", this, false);

			// The registry flag decides whether the grid is filled and shown as soon as the window
			// opens. The checkbox mirrors the flag.
			bool showGridStartup = DBRegistry.Create(myDBSetting).GetBoolean(new APRefundCommandFormStartupID());
			checkEditStartup.Checked = showGridStartup;
			if (showGridStartup) {
				APRefundGrid1.FillGrid(false);
				// Flips visibility instead of setting it to true, so the grid ends up shown only
				// if the panel started hidden. Because the grid now has data, a later
				// labelShowGrid_Click will not load it again.
				panelGrid.Visible = !panelGrid.Visible;

				FormLoadDataEventArgs argsLoadData = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, APRefundGrid1.GridControl, this);
				myScriptObject.RunMethod("OnFormLoadData", new Type[] { argsLoadData.GetType() }, new object[] { argsLoadData });
			}
			
			// Sets the design-report menu items now, and registers the same method as a listener
			// so the items follow access-right changes while the form is open.
			RefreshDesignReport();
			myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);

			//Script
			FormInitializeEventArgs argsInitialize = new FormInitializeEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, APRefundGrid1.GridControl, this);
			// Runs after any OnFormLoadData call above. On a startup with the grid shown, the
			// script therefore sees the data hook before the initialize hook.
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { argsInitialize.GetType() }, new object[] { argsInitialize });
		}

		/// <summary>
		/// Saves the grid's SplitRatio together with the form settings, then gives the script a
		/// last look at the controls through OnFormClosed.
		/// </summary>
		private void FormAPRefundCmd_Closed(object sender, System.EventArgs e) {
			CYDETOR.TelroNex.FormUtils.FormSettings setting = new CYDETOR.TelroNex.FormUtils.FormSettings(this);
			setting.Add(this.APRefundGrid1, "SplitRatio");
			setting.Save("FormAPRefundCmd.setting");

			//Script
			FormClosedEventArgs argsClosed = new FormClosedEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, APRefundGrid1.GridControl, this);
			myScriptObject.RunMethod("OnFormClosed", new Type[] { argsClosed.GetType() }, new object[] { argsClosed });
		}
		#endregion

		#region Other Event
		/// <summary>
		/// Enables the row buttons only when a document is focused. Refresh is not affected, so it
		/// stays usable on an empty grid.
		/// </summary>
		private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {			
			bool enabled = APRefundGrid1.SelectedDocKey != -1;
			
			editButton.Enabled = enabled;
			viewButton.Enabled = enabled;
			printButton.Enabled = enabled;
			previewButton.Enabled = enabled;
			deleteButton.Enabled = enabled;
		}

		/// <summary>
		/// Creates a blank refund entity and opens it in New mode. Any failure, including one from
		/// NewAPRefund, is shown as a message owned by this form.
		/// </summary>
		private void labelNewAPRefund_Click(object sender, System.EventArgs e) {
			if (!myUserAuthentication.AccessRight.IsAccessible("AP_RF_NEW", true)) {
				return;
			}
			try {
				APRefundEntity entity = APRefundDataAccess.Create(myDBSetting).NewAPRefund();
				new ThreadForm(typeof(FormAPRefundEdit).AssemblyQualifiedName, APRefundFormAction.New, entity, myDBSetting).Show();
			} catch (Exception ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Opens the refund list as a modal dialog. The using block disposes it after it closes.
		/// </summary>
		private void labelEditAPRefund_Click(object sender, System.EventArgs e) {
			using (FormAPRefundList frmAPRefundList = new FormAPRefundList(myDBSetting)) {
				frmAPRefundList.ShowDialog(this);
			}
		}

		private void labelPrintAPRefund_Click(object sender, System.EventArgs e) {
			CommandCenter.PrintAPRefundListing();
		}

		/// <summary>
		/// Fills the grid and fires OnFormLoadData only when the grid has no data and is hidden,
		/// which is the first time it is shown. Later toggles keep the rows already loaded, and
		/// only Refresh reloads them.
		/// </summary>
		private void labelShowGrid_Click(object sender, System.EventArgs e) {
			if (APRefundGrid1.DataSource == null && !panelGrid.Visible) {
				APRefundGrid1.FillGrid(false);

				FormLoadDataEventArgs argsLoadData = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, APRefundGrid1.GridControl, this);
				myScriptObject.RunMethod("OnFormLoadData", new Type[] { argsLoadData.GetType() }, new object[] { argsLoadData });
			}
			
			panelGrid.Visible = !panelGrid.Visible;
			if (panelGrid.Visible) {
				APRefundGrid1.GridControl.Focus();
			}
		}

		/// <summary>
		/// Stores the checkbox state in the registry. When Load sets Checked from the registry,
		/// this may run and write back the value it just read.
		/// </summary>
		private void checkEditStartup_CheckedChanged(object sender, System.EventArgs e) {
			DBRegistry registry = DBRegistry.Create(myDBSetting);
			registry.SetValue(new APRefundCommandFormStartupID() { NewValue = checkEditStartup.Checked });
		}
		#endregion

		#region Keyboard Shortcut
		/// <summary>
		/// KeyPreview is set to true, so the form receives these keys before the focused control
		/// does. Escape, Insert, F3 and F4 always work. The other keys depend on the grid panel: F7
		/// prints the selected receipt when the grid is visible and the listing when it is hidden.
		/// </summary>
		private void FormAPRefundCmd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Escape) {
				this.Close();
				return;
			} else if (e.KeyCode == Keys.Insert) {
				//New
				labelNewAPRefund_Click(this, EventArgs.Empty);
				return;
			} else if (e.KeyCode == Keys.F3) {
				//Find
				labelEditAPRefund_Click(this, EventArgs.Empty);
				return;
			} else if (e.KeyCode == Keys.F4) {
				//Show/Hide Grid
				labelShowGrid_Click(this, EventArgs.Empty);
				return;
			}

			if (panelGrid.Visible) {
				if (e.KeyCode == Keys.F2) {
					editButton.PerformClick();
					return;
				} else if (e.KeyCode == Keys.F12) {
					viewButton.PerformClick();
					return;
				} else if (e.KeyCode == Keys.F8) {
					previewButton.PerformClick();
					return;					
				} else if (e.KeyCode == Keys.F7) {
					printButton.PerformClick();
					return;
				} else if (e.KeyCode == Keys.Delete) {
					deleteButton.PerformClick();
					return;
				} else if (e.KeyCode == Keys.F5) {
					refreshButton.PerformClick();
					return;
				}
			} else {
				if (e.KeyCode == Keys.F7) {
					//Print Listing
					labelPrintAPRefund_Click(this, EventArgs.Empty);
					return;
				}
			}
		}
		#endregion

		/// <summary>
		/// A double-click opens the view only when it lands on a data row. Clicks on headers or on
		/// empty space do nothing.
		/// </summary>
		private void GridView_DoubleClick(object sender, EventArgs e) {
			if (APRefundGrid1.GridView.GetGridHitInfo().InRow) {
				viewButton.PerformClick();
			}
		}

		/// <summary>
		/// Chooses the popup items by where the click landed. On a row, every row item is shown. On
		/// the empty area below the rows, the row items are hidden and only New and Refresh remain.
		/// Anywhere else, such as on a header, the menu is cancelled. New and Refresh are never
		/// changed here.
		/// </summary>
		private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e) {
			if (e.Menu != popupMenu1)
				return;

			GridHitInfo hitInfo = APRefundGrid1.GridView.GetGridHitInfo();
			if (hitInfo.InRow) {
				barBtnEdit.Visibility = barBtnView.Visibility = barBtnPreview.Visibility = barBtnPrint.Visibility = barBtnDelete.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			} else {
				if (hitInfo.HitTest == GridHitTest.EmptyRow) {
					barBtnEdit.Visibility = barBtnView.Visibility = barBtnPreview.Visibility = barBtnPrint.Visibility = barBtnDelete.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				} else {
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// New calls the link handler directly. Every other item goes through PerformClick on its
		/// button, so it gets the same access and selection checks as the buttons.
		/// </summary>
		private void popupMenu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (e.Item == barBtnNew) {
				labelNewAPRefund_Click(null, null);
			} else if (e.Item == barBtnEdit) {
				editButton.PerformClick();
			} else if (e.Item == barBtnView) {
				viewButton.PerformClick();
			} else if (e.Item == barBtnPreview) {
				previewButton.PerformClick();
			} else if (e.Item == barBtnPrint) {
				printButton.PerformClick();
			} else if (e.Item == barBtnDelete) {
				deleteButton.PerformClick();
			} else if (e.Item == barBtnRefresh) {
				refreshButton.PerformClick();
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Same path as labelNewAPRefund_Click for callers without a form. The error message has no
		/// owner window.
		/// </summary>
		public static void NewDocument(DBSetting dbSetting) {
			if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AP_RF_NEW", true)) {
				return;
			}
			try {
				APRefundEntity entity = APRefundDataAccess.Create(dbSetting).NewAPRefund();
				new ThreadForm(typeof(FormAPRefundEdit).AssemblyQualifiedName, APRefundFormAction.New, entity, dbSetting).Show();
			} catch (Exception ex) {
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Continues at once if the user holds either AP_RF_EDIT or AP_RF_KNOCK_OFF. If neither is
		/// held, each right is checked again with the flag set to true, and the method stops only
		/// when both of those checks also fail.
		/// </summary>
		public static void EditDocument(DBSetting dbSetting, long docKey) {
			UserAuthentication authentication = UserAuthentication.GetOrCreate(dbSetting);
			bool hasEditAccessRight = authentication.AccessRight.IsAccessible("AP_RF_EDIT", false);
			bool hasKnockOffAccessRight = authentication.AccessRight.IsAccessible("AP_RF_KNOCK_OFF", false);
			if (!hasEditAccessRight && !hasKnockOffAccessRight && !authentication.AccessRight.IsAccessible("AP_RF_EDIT", true) && !authentication.AccessRight.IsAccessible("AP_RF_KNOCK_OFF", true)) {
				return;
			}
			try {
				APRefundDataAccess dataAccess = APRefundDataAccess.Create(dbSetting);
				APRefundEntity entity = dataAccess.GetAPRefund(docKey);
				// Runs the fiscal-year date check on the loaded entity before the edit window
				// opens. Any exception from loading or from this check is shown as a message.
				dataAccess.myFiscalYear.CheckTransactionDate(entity.DocDate, "APRefund", dbSetting, false);
				// A non-empty SourceType blocks editing unless the registry option to allow edit
				// and delete of such documents is on.
				if (entity.SourceType.Length > 0 && !DBRegistry.Create(dbSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource())) {
					AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
					return;
				}
				new ThreadForm(typeof(FormAPRefundEdit).AssemblyQualifiedName, APRefundFormAction.Edit, entity, dbSetting).Show();
			} catch (Exception ex) {
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		public static void ViewDocument(DBSetting dbSetting, long docKey) {
			if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AP_RF_VIEW", true)) {
				return;
			}
			try {
				APRefundEntity entity = APRefundDataAccess.Create(dbSetting).GetAPRefund(docKey);
				new ThreadForm(typeof(FormAPRefundEdit).AssemblyQualifiedName, APRefundFormAction.View, entity, dbSetting).Show();
			} catch (Exception ex) {
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}
		/// <summary>
		/// Reopens a held document stored under "PF". A null DataSet means the record was not
		/// found, and the user gets a message instead of an exception. Only DataAccessException is
		/// caught here.
		/// </summary>
		public static void EditTempDocument(DBSetting dbSetting, long docKey) {
			try {
				DataSet ds = TempDocument.Create(dbSetting).Load("PF", docKey);
				if (ds != null) {
                    // Must run before the APRefundEntity is built from the DataSet, so every
                    // column the entity may read is already there.
                    CheckAndFixDocumentStructure(ds);
                    
                    APRefundEntity entity = new APRefundEntity(ds, dbSetting);
					entity.IsKIV = true;
					APRefundFormAction action;
					// The header row's state selects the mode. A row still marked Added was never
					// saved, so it opens as New. Any other state, such as Unchanged or Modified,
					// opens as Edit.
					if (ds.Tables["APRefund"].Rows[0].RowState == DataRowState.Added) {
						action = APRefundFormAction.New;
					} else {
						action = APRefundFormAction.Edit;
					}

					new ThreadForm(typeof(FormAPRefundEdit).AssemblyQualifiedName, action, entity, dbSetting).Show();
				} else {
					AppMessage.ShowMessage(Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
				}
			} catch (DataAccessException ex) {
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Adds each missing column to the APRefund header table and the APRefundDTL detail table,
		/// with the types shown, and leaves existing columns alone. Running it twice changes
		/// nothing. Both tables must already exist in the DataSet.
		/// </summary>
		protected static void CheckAndFixDocumentStructure(DataSet ds) {
			// 未保存的 KIV refund 沒 GLTrxID 字段, 加上去
			if (!ds.Tables["APRefund"].Columns.Contains("GLTrxID")) {
				ds.Tables["APRefund"].Columns.Add("GLTrxID", typeof(long));
			}
			if (!ds.Tables["APRefundDTL"].Columns.Contains("BankChargeTaxType")) {
				ds.Tables["APRefundDTL"].Columns.Add("BankChargeTaxType", typeof(string));
			}
			if (!ds.Tables["APRefundDTL"].Columns.Contains("BankChargeTaxRate")) {
				ds.Tables["APRefundDTL"].Columns.Add("BankChargeTaxRate", typeof(decimal));
			}
			if (!ds.Tables["APRefundDTL"].Columns.Contains("BankChargeTax")) {
				ds.Tables["APRefundDTL"].Columns.Add("BankChargeTax", typeof(decimal));
			}
            if (!ds.Tables["APRefundDTL"].Columns.Contains("BankChargeTaxRefNo")) {
                ds.Tables["APRefundDTL"].Columns.Add("BankChargeTaxRefNo", typeof(string));
            }
		}
		#endregion

        /// <summary>
        /// Grid-button form of EditDocument. If the user holds neither right, only AP_RF_EDIT is
        /// checked again with the flag set to true. After that come the same date and source checks
        /// as EditDocument, and errors are shown owned by this form.
        /// </summary>
        private void editButton_Click(object sender, System.EventArgs e) {
            bool hasEditAccessRight = this.myUserAuthentication.AccessRight.IsAccessible("AP_RF_EDIT", false);
            bool hasKnockOffAccessRight = this.myUserAuthentication.AccessRight.IsAccessible("AP_RF_KNOCK_OFF", false);
            if (!hasEditAccessRight && !hasKnockOffAccessRight && !this.myUserAuthentication.AccessRight.IsAccessible("AP_RF_EDIT", true)) {
                return;
            }

            long selectedDocKey = APRefundGrid1.SelectedDocKey;
            if (selectedDocKey == -1) {
                return;
            }
            try {
                APRefundDataAccess dataAccess = APRefundDataAccess.Create(this.myDBSetting);
                APRefundEntity entity = dataAccess.GetAPRefund(selectedDocKey);
                dataAccess.myFiscalYear.CheckTransactionDate(entity.DocDate, "APRefund", this.myDBSetting, false);
                if (entity.SourceType.Length > 0 && !DBRegistry.Create(this.myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource())) {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                    return;
                }

                new ThreadForm(typeof(FormAPRefundEdit).AssemblyQualifiedName, APRefundFormAction.Edit, entity, this.myDBSetting).Show();
            } catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

		/// <summary>
		/// Loads the focused refund and opens it read-only in View mode, after the AP_RF_VIEW
		/// check.
		/// </summary>
		private void viewButton_Click(object sender, System.EventArgs e) {
			if (!myUserAuthentication.AccessRight.IsAccessible("AP_RF_VIEW", true)) {
				return;
			}
			long selectedDocKey = APRefundGrid1.SelectedDocKey;
			if (selectedDocKey == -1) {
				return;
			}
			try {
				APRefundEntity entity = APRefundDataAccess.Create(myDBSetting).GetAPRefund(selectedDocKey);
				new ThreadForm(typeof(FormAPRefundEdit).AssemblyQualifiedName, APRefundFormAction.View, entity, myDBSetting).Show();
			} catch (Exception ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// The steps run in this order: access right, selection, user confirmation, then inside the
		/// try the tax-confirmation handler is attached, the entity is loaded, the bank
		/// reconciliation check and the source-type check run, and finally the record is deleted. A
		/// false result from either check ends the method without deleting.
		/// </summary>
		private void deleteButton_Click(object sender, System.EventArgs e) {
			if (!myUserAuthentication.AccessRight.IsAccessible("AP_RF_DELETE", true)) {
				return;
			}
			long selectedDocKey = APRefundGrid1.SelectedDocKey;
			if (selectedDocKey == -1) {
				return;
			}
			if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteSelectedRefundRecord))) {
				try {
					APRefundDataAccess dataAccess = APRefundDataAccess.Create(myDBSetting);
					// Attached before DeleteAPRefund so that the tax-change confirmation dialog is
					// wired up when the data access raises that event during the delete.
					dataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
					
					APRefundEntity entity = dataAccess.GetAPRefund(selectedDocKey);
					
					if (BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, entity.APRefundDTLTable) == false)
						return;
					
					if (entity.SourceType.Length > 0 && !DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource())) {
						AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
						return;
					}
					dataAccess.DeleteAPRefund(selectedDocKey, myUserAuthentication.LoginUserID);
					
					// Static call on the grid class with the deleted key in an array. It runs only
					// after DeleteAPRefund returns without throwing.
					APRefundGrid.RecordDeleted(new long[] { selectedDocKey });
				} catch (Exception ex) {
					AppMessage.ShowErrorMessage(this, ex.Message);
				}					
			}
		}

		/// <summary>
		/// Reloads the grid from the data source and fires OnFormLoadData, the same hook used on
		/// first load.
		/// </summary>
		private void refreshButton_Click(object sender, System.EventArgs e) {
			APRefundGrid1.FillGrid(false);

			FormLoadDataEventArgs argsLoadData = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, APRefundGrid1.GridControl, this);
			myScriptObject.RunMethod("OnFormLoadData", new Type[] { argsLoadData.GetType() }, new object[] { argsLoadData });
		}
		#region Report

		/// <summary>
		/// Opens the report designer for the "Official Receipt" report. The preview and print
		/// buttons use that report type too.
		/// </summary>
		private void barBtnDesignReceiptVoucherReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ReportTool.DesignReport("Official Receipt", myDBSetting);
		}

		private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ReportTool.DesignReport("AP Refund Listing", myDBSetting);
		}

		/// <summary>
		/// Shows the basic report option dialog on the refund report command's options, then saves
		/// them. The code does not check how the dialog was closed before saving.
		/// </summary>
		private void barBtnReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			APRefundReportCommand reportCommand = APRefundReportCommand.Create(myDBSetting);
			FormBasicReportOption.ShowReportOption(reportCommand.ReportOption);
			reportCommand.SaveReportOption();
		}

		#endregion

		#region Outlook Bar Event Handlers
		private void lblNew_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e) {
			labelNewAPRefund_Click(null, null);
		}

		private void lblFind_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e) {
			labelEditAPRefund_Click(null, null);
		}

		private void lblPrint_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e) {
			labelPrintAPRefund_Click(null, null);
		}
		#endregion

		/// <summary>
		/// Previews the cash book official receipt that is linked to the refund through
		/// entity.CBKey, not the refund's own DocKey. Only DataAccessException is caught here.
		/// </summary>
		private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
			if (APRefundGrid1.SelectedDocKey == -1) {
				return;
			}
			if (!myUserAuthentication.AccessRight.IsAccessible("AP_RF_DOC_REPORT_PREVIEW", this)) { return; }
			try {
				APRefundEntity entity = APRefundDataAccess.Create(myDBSetting).GetAPRefund(APRefundGrid1.SelectedDocKey);
				APRefundReportCommand reportCommand = APRefundReportCommand.Create(myDBSetting);
				CashBookReportCommand cashBookCommand = CashBookReportCommand.Create(myDBSetting, new CashBookReportCriteria(myDBSetting), reportCommand.ReportOption);

				// Printed Document Access Right
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
					// When printed-document access rights are on and the linked cash book entry
					// has been printed at least once, the user also needs GL_CB_PRINTED_PREVIEW.
					if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", CYDETOR.Data.Convert.ToInt64(entity.CBKey)) > 0 &&
						!myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.ErrorAccessDeniedPreviewPrintedDocument))) {
						return;
					}
				}

				ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashBookString.OfficicalReceiptNo, entity.DocNo), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
				reportInfo.UpdatePrintCountTableName = "CB";
				reportInfo.EmailAndFaxInfo = APRefundReportCommand.GetEmailAndFaxInfo(entity.DocKey, myDBSetting);
				// ReportInfo.DocKey holds the cash book key. CheckBeforePrint and
				// CheckBeforeExport use it to count earlier prints in the "CB" table.
				reportInfo.DocKey = CYDETOR.Data.Convert.ToInt64(entity.CBKey);
				reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
				reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
				
				BeforePreviewDocumentEventArgs argPreview = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
				this.myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { argPreview.GetType() }, new object[] { argPreview });
				// Tag keeps the script's answer so that the print and export checks can read
				// AllowPrint and AllowExport when the user acts from the preview. A script that
				// clears AllowPreview stops the preview entirely.
				reportInfo.Tag = argPreview;
				if (argPreview.AllowPreview) {
					ReportTool.PreviewReport("Official Receipt", cashBookCommand.GetOfficialReceiptReportDataSource("Official Receipt", new long[] { CYDETOR.Data.Convert.ToInt64(entity.CBKey) }), myDBSetting, e.DefaultReport, false, reportCommand.ReportOption, reportInfo);
				}
			} catch (DataAccessException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		#region Check Before Print/Export/Email
		/// <summary>
		/// The script's veto is checked first, then the printed-document rule. For example, with
		/// the option on, a DocKey of 12 and a print count of 2, the user needs GL_CB_PRINTED_PRINT
		/// or the check returns false. A DocKey of 0 or less skips the count. Tag must hold the
		/// BeforePreviewDocumentEventArgs that previewButton_Preview set.
		/// </summary>
		private bool CheckBeforePrint(ReportInfo reportInfo) {
			// Check Script
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint) {
				return false;
			}

			// Printed Document Access Right
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				reportInfo.DocKey > 0 &&
				DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0 &&
				!myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PRINT", Localizer.GetString(BaseStringId.ErrorAccessDeniedPrintPrintedDocument))) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same rules as CheckBeforePrint, using AllowExport and the GL_CB_PRINTED_EXPORT right.
		/// </summary>
		private bool CheckBeforeExport(ReportInfo reportInfo) {
			// Check Script
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport) {
				return false;
			}

			// Printed Document Access Right
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				reportInfo.DocKey > 0 &&
				DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0 &&
				!myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_EXPORT", Localizer.GetString(BaseStringId.ErrorAccessDeniedExportPrintedDocument))) {
				return false;
			}
			return true;
		}
		#endregion

		/// <summary>
		/// Prints the linked cash book receipt directly through PrintOfficialReceipt, passing
		/// entity.CBKey and the refund's email and fax info. Only DataAccessException is caught
		/// here.
		/// </summary>
		private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
			if (APRefundGrid1.SelectedDocKey == -1) {
				return;
			}
			if (!myUserAuthentication.AccessRight.IsAccessible("AP_RF_DOC_REPORT_PRINT", this)) { return; }
			try {
				APRefundEntity entity = APRefundDataAccess.Create(myDBSetting).GetAPRefund(APRefundGrid1.SelectedDocKey);
				APRefundReportCommand reportCommand = APRefundReportCommand.Create(myDBSetting);
				CashBookReportCommand cashBookCommand = CashBookReportCommand.Create(myDBSetting, new CashBookReportCriteria(myDBSetting), reportCommand.ReportOption);
				cashBookCommand.PrintOfficialReceipt(CYDETOR.Data.Convert.ToInt64(entity.CBKey), e.DefaultReport, APRefundReportCommand.GetEmailAndFaxInfo(entity.DocKey, myDBSetting));
			} catch (DataAccessException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		#region RefreshDesignReport
		/// <summary>
		/// Shows both design-report menu items only when TOOLS_RPT_SHOW is accessible. Load calls
		/// it once and then registers it as an access-right listener.
		/// </summary>
		public virtual void RefreshDesignReport() {
			bool showDesignReport = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
			barBtnDesignReceiptVoucherReport.Visibility = showDesignReport.ToBarItemVisibility();
			barBtnDesignListingStyleReport.Visibility = showDesignReport.ToBarItemVisibility();
		}
		#endregion

		/// <summary>
		/// Hands custom drawing of the grid's group panel to the shared helper, together with this
		/// form's DB setting.
		/// </summary>
		private void APRefundGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {
			CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
		}

		/// <summary>
		/// Disposes the component container that owns the bar manager and the popup menu.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls and attaches every event handler the form uses: Load, Closed,
		/// KeyDown, the button clicks, the preview and print events, the link openings and
		/// QueryShowPopupMenu. Every popup item routes to popupMenu_ItemClick, and setting
		/// KeyPreview to true lets FormAPRefundCmd_KeyDown see keys first.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAPRefundCmd));
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.APRefundGrid1 = new CYDETOR.TelroNex.ARAP.APRefund.APRefundGrid();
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
            this.barBtnDesignReceiptVoucherReport = new DevExpress.XtraBars.BarButtonItem();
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
            this.panelGrid.Controls.Add(this.APRefundGrid1);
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
            this.previewButton.ReportType = "Official Receipt";
            this.previewButton.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
            // 
            // APRefundGrid1
            // 
            resources.ApplyResources(this.APRefundGrid1, "APRefundGrid1");
            this.APRefundGrid1.AutoReload = true;
            this.APRefundGrid1.Criteria = null;
            this.APRefundGrid1.DataSource = null;
            this.APRefundGrid1.MultiSelect = false;
            this.APRefundGrid1.Name = "APRefundGrid1";
            this.APRefundGrid1.ShowDetailField = false;
            this.APRefundGrid1.SplitRatio = 0.2173913F;
            this.APRefundGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.APRefundGrid1_DrawGroupPanelEvent);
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
            this.printButton.ReportType = "Official Receipt";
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
            this.lblNew.EnterMoveNextControl = true;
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
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(115)))), ((int)(((byte)(250)))));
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
            this.barBtnDesignReceiptVoucherReport,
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReceiptVoucherReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReportOption, true)});
            this.barMenuReport.MergeOrder = 1;
            this.barMenuReport.Name = "barMenuReport";
            // 
            // barBtnDesignReceiptVoucherReport
            // 
            resources.ApplyResources(this.barBtnDesignReceiptVoucherReport, "barBtnDesignReceiptVoucherReport");
            this.barBtnDesignReceiptVoucherReport.Id = 3;
            this.barBtnDesignReceiptVoucherReport.Name = "barBtnDesignReceiptVoucherReport";
            this.barBtnDesignReceiptVoucherReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignReceiptVoucherReport_ItemClick);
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
            this.barBtnEdit.CategoryGuid = new System.Guid("2ef2b09b-0117-483c-b3d5-8260a8e2547d");
            this.barBtnEdit.Id = 0;
            this.barBtnEdit.Name = "barBtnEdit";
            this.barBtnEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnView
            // 
            resources.ApplyResources(this.barBtnView, "barBtnView");
            this.barBtnView.CategoryGuid = new System.Guid("2ef2b09b-0117-483c-b3d5-8260a8e2547d");
            this.barBtnView.Id = 1;
            this.barBtnView.Name = "barBtnView";
            this.barBtnView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnPrint
            // 
            resources.ApplyResources(this.barBtnPrint, "barBtnPrint");
            this.barBtnPrint.CategoryGuid = new System.Guid("2ef2b09b-0117-483c-b3d5-8260a8e2547d");
            this.barBtnPrint.Id = 2;
            this.barBtnPrint.Name = "barBtnPrint";
            this.barBtnPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnDelete
            // 
            resources.ApplyResources(this.barBtnDelete, "barBtnDelete");
            this.barBtnDelete.CategoryGuid = new System.Guid("2ef2b09b-0117-483c-b3d5-8260a8e2547d");
            this.barBtnDelete.Id = 3;
            this.barBtnDelete.Name = "barBtnDelete";
            this.barBtnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnRefresh
            // 
            resources.ApplyResources(this.barBtnRefresh, "barBtnRefresh");
            this.barBtnRefresh.CategoryGuid = new System.Guid("2ef2b09b-0117-483c-b3d5-8260a8e2547d");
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
            this.panelHeader1.HelpTopicId = "A_P_Refund_Entry.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormAPRefundCmd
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
            this.Name = "FormAPRefundCmd";
            this.Closed += new System.EventHandler(this.FormAPRefundCmd_Closed);
            this.Load += new System.EventHandler(this.FormAPRefundCmd_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAPRefundCmd_KeyDown);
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


	}
}
