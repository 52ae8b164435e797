/*
 * Connects a list form's shortcut keys, buttons, main grid and grid context menu to document
 * commands that the hosting form supplies as delegates. The constructor hooks the form's KeyDown
 * and builds the popup menu. The host then assigns delegates through the write-only properties and
 * registers its controls and GridView through the Set methods. Every input path ends in a small
 * private method that calls the matching delegate only when one is assigned, so an unset command
 * does nothing. The show-all flag changes what several keys do, and the grid's row count decides
 * whether per-document controls are enabled.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using System.Windows.Forms;
using System.ComponentModel;
using CYDETOR.Localization;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.TelroNex.Authentication;
using System.Drawing;
using DevExpress.XtraTab;


namespace CYDETOR.TelroNex.Controller
{
	public class CommandFormController
	{
		/// <summary>
		/// Command delegates: each stays null until the host assigns it, and a null delegate turns
		/// its command into a no-op.
		/// </summary>
		private MethodInvoker myNewDocumentEvent;
		private MethodInvoker myEditDocumentEvent;
		private MethodInvoker myViewDocumentEvent;
		private MethodInvoker myDeleteDocumentEvent;
		private MethodInvoker myPreviewDocumentEvent;
        private MethodInvoker myPrintDocumentEvent;
        /// <summary>
        /// These take a bool telling the handler whether to use the default report: PreviewDocument
        /// and PrintDocument pass true, and the PreviewButton and PrintButton pass the
        /// DefaultReport value from their event args.
        /// </summary>
        private PrintWithDefaultReportMethodInvoker myPreviewWithDefaultReportEvent;
        private PrintWithDefaultReportMethodInvoker myPrintWithDefaultReportEvent;
		private MethodInvoker myRefreshGridEvent;
		private MethodInvoker myFindEvent;
		private MethodInvoker myGeneralPrintEvent;
		private ShowAllRecordsDelegate myShowAllRecordsEvent;
		/// <summary>
		/// One helper is shared by every registered control and the grid view, and the click
		/// handlers ask it whether the left button was pressed before running a command.
		/// </summary>
		private MouseDownHelper myMouseDownHelper;
		/// <summary>
		/// Its KeyDown drives the shortcuts, and Escape closes it.
		/// </summary>
		protected Form myFormOwner;
		
		private DBSetting myDBSetting;

		/// <summary>
		/// Controls that act on one document; their Set methods disable them, and only
		/// MainGridView_FocusedRowChanged enables them again.
		/// </summary>
		private Control myEditDocumentControl;
		private Control myViewDocumentControl;
		private Control myDeleteDocumentControl;
		private Control myPreviewDocumentControl;
		private Control myPrintDocumentControl;
        private PreviewButton myPreviewWithDefaultReportControl;
        private PrintButton myPrintWithDefaultReportControl;

		/// <summary>
		/// Grid context menu built in InitPopupMenu; barManagerMain_QueryShowPopupMenu shows or
		/// hides its per-document items each time it opens.
		/// </summary>
		private PopupMenu popupMenuGridControl;
		private BarButtonItem barBtnNew;
		private BarButtonItem barBtnEdit;
		private BarButtonItem barBtnView;
		private BarButtonItem barBtnPreview;
		private BarButtonItem barBtnPrint;
		private BarButtonItem barBtnDelete;
		private BarButtonItem barBtnRefresh;
		protected DevExpress.XtraBars.BarManager barManagerMain;
		protected GridView myMainGridView;
		protected UserAuthentication myUserAuthentication;
		/// <summary>
		/// Starts true. While true, F2, F12, F8, F7 and Delete act on the current document; while
		/// false they fall back to Find or GeneralPrint. Only ShowAll changes it.
		/// </summary>
		private bool myIsShowAll = true;
		
		
		/// <summary>
		/// Throws ArgumentNullException for any null argument before storing anything. In WinForms
		/// the form's KeyDown sees keys pressed in child controls only when the form's KeyPreview
		/// is on.
		/// </summary>
		public CommandFormController(DBSetting dbSetting, Form form, DevExpress.XtraBars.BarManager barManager)
		{
			if(dbSetting == null)
				throw new ArgumentNullException("dbSetting");
			if(form == null)
				throw new ArgumentNullException("form");
			if(barManager == null)
				throw new ArgumentNullException("barManager");

            myDBSetting = dbSetting;
            // Kept in a protected field for derived controllers.
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myFormOwner = form;
			myFormOwner.KeyDown += new KeyEventHandler(KeyDown);
			myMouseDownHelper = new MouseDownHelper();

			barManagerMain = barManager;
			// barManagerMain must be assigned before this call because InitPopupMenu registers
			// items with it. InitPopupMenu is virtual, so an override runs before a derived
			// class's constructor body and cannot rely on that class's own fields.
			InitPopupMenu();
		}

		/// <summary>
		/// Appends an extra item after the built-in ones; beginGroup draws a separator before it.
		/// GetNewItemId gives an id unused by the manager, and adding the item to
		/// barManagerMain.Items registers it before it is linked into the menu.
		/// </summary>
		public void AddPopupMenu(String caption, bool beginGroup, ItemClickEventHandler itemClickEvent)
		{
			BarButtonItem btn = new BarButtonItem();
			btn.Caption = caption;
			btn.Id = barManagerMain.GetNewItemId();
			btn.ItemClick += itemClickEvent;
			barManagerMain.Items.Add(btn);
			
			popupMenuGridControl.ItemLinks.Add(btn, beginGroup);
		}

		/// <summary>
		/// Creates the seven built-in items, each with a localized caption and a fresh manager id,
		/// and links them in order. The true flag on the Edit and Refresh links starts a new group,
		/// so New stands alone and Refresh is separated at the end. BeginInit and EndInit bracket
		/// the setup.
		/// </summary>
		protected virtual void InitPopupMenu()
		{
			this.popupMenuGridControl = new DevExpress.XtraBars.PopupMenu();
			this.barBtnNew = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnEdit = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnView = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnPreview = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnPrint = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnDelete = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnRefresh = new DevExpress.XtraBars.BarButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManagerMain)).BeginInit();
			// 
			// popupMenuGridControl
			// 
			this.popupMenuGridControl.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																								new DevExpress.XtraBars.LinkPersistInfo(this.barBtnNew),
																								new DevExpress.XtraBars.LinkPersistInfo(this.barBtnEdit, true),
																								new DevExpress.XtraBars.LinkPersistInfo(this.barBtnView),
																								new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPreview),
																								new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPrint),
																								new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDelete),
																								new DevExpress.XtraBars.LinkPersistInfo(this.barBtnRefresh, true)});
			// The manager is what displays the menu once SetPopupContextMenu binds it to the grid
			// control.
			this.popupMenuGridControl.Manager = this.barManagerMain;
			this.popupMenuGridControl.Name = "popupMenuGridControl";
			// 
			// barBtnNew
			// 
			this.barBtnNew.Caption = Localizer.GetString(CommandFormControllerStringId.MenuNew);
			this.barBtnNew.Id = barManagerMain.GetNewItemId();
			this.barBtnNew.Name = "barBtnNew";
			this.barBtnNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dxMenuNew_ItemClick);
			// 
			// barBtnEdit
			// 
			this.barBtnEdit.Caption = Localizer.GetString(CommandFormControllerStringId.MenuEdit);
			this.barBtnEdit.Id = barManagerMain.GetNewItemId();
			this.barBtnEdit.Name = "barBtnEdit";
			this.barBtnEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dxMenuEdit_ItemClick);
			// 
			// barBtnView
			// 
			this.barBtnView.Caption = Localizer.GetString(CommandFormControllerStringId.MenuView);
			this.barBtnView.Id = barManagerMain.GetNewItemId();
			this.barBtnView.Name = "barBtnView";
			this.barBtnView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dxMenuView_ItemClick);
			// 
			// barBtnPreview
			// 
			this.barBtnPreview.Caption = Localizer.GetString(CommandFormControllerStringId.MenuPreview);
			this.barBtnPreview.Id = barManagerMain.GetNewItemId();
			this.barBtnPreview.Name = "barBtnPreview";
			this.barBtnPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dxMenuPreview_ItemClick);
			// 
			// barBtnPrint
			// 
			this.barBtnPrint.Caption = Localizer.GetString(CommandFormControllerStringId.MenuPrint);
			this.barBtnPrint.Id = barManagerMain.GetNewItemId();
			this.barBtnPrint.Name = "barBtnPrint";
			this.barBtnPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dxMenuPrint_ItemClick);
			// 
			// barBtnDelete
			// 
			this.barBtnDelete.Caption = Localizer.GetString(CommandFormControllerStringId.MenuDelete);
			this.barBtnDelete.Id = barManagerMain.GetNewItemId();
			this.barBtnDelete.Name = "barBtnDelete";
			this.barBtnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dxMenuDelete_ItemClick);
			// 
			// barBtnRefresh
			// 
			this.barBtnRefresh.Caption = Localizer.GetString(CommandFormControllerStringId.MenuRefresh);
			this.barBtnRefresh.Id = barManagerMain.GetNewItemId();
			this.barBtnRefresh.Name = "barBtnRefresh";
			this.barBtnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dxMenuRefresh_ItemClick);
			// 
			// barManagerMain
			// 
			this.barManagerMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
																	barBtnNew,
																	barBtnEdit,
																	barBtnView,
																	barBtnPreview,
																	barBtnPrint,
																	barBtnDelete,
																	barBtnRefresh});
			// Lets the controller change item visibility, or cancel the menu, just before it
			// opens.
			this.barManagerMain.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManagerMain_QueryShowPopupMenu);
			((System.ComponentModel.ISupportInitialize)(this.popupMenuGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManagerMain)).EndInit();

		}

		#region Clean Up
		/// <summary>
		/// Drops every delegate so the controller no longer references the host's handlers, then
		/// detaches KeyDown. A new delegate built from the same method and target compares equal,
		/// so the removal works. Handlers on registered controls and the grid stay attached but
		/// find null delegates. Afterwards myFormOwner is null, so a second call throws
		/// NullReferenceException.
		/// </summary>
		public virtual void Cleanup()
		{
			myNewDocumentEvent = null;
			myEditDocumentEvent = null;
			myViewDocumentEvent = null;
			myDeleteDocumentEvent = null;
			myPreviewDocumentEvent = null;
			myPrintDocumentEvent = null;
			myPreviewWithDefaultReportEvent = null;
			myPrintWithDefaultReportEvent = null;
			myRefreshGridEvent = null;
			myFindEvent = null;
			myGeneralPrintEvent = null;
			myShowAllRecordsEvent = null;
			myFormOwner.KeyDown -= new KeyEventHandler(KeyDown);
			myFormOwner = null;
		}
		#endregion
		
		#region Properties

		/// <summary>
		/// Write-only setters: assigning replaces any earlier delegate rather than combining with
		/// it, and assigning null disables the command.
		/// </summary>
		public MethodInvoker NewDocumentEvent
		{
			set { myNewDocumentEvent = value; }
		}
		public MethodInvoker EditDocumentEvent
		{
			set { myEditDocumentEvent = value; } 
		}
		public MethodInvoker ViewDocumentEvent
		{
			set { myViewDocumentEvent = value; } 
		}
		public MethodInvoker DeleteDocumentEvent
		{
			set { myDeleteDocumentEvent = value; } 
		}
        public PrintWithDefaultReportMethodInvoker PrintWithDefaultReportEvent
		{
            set { myPrintWithDefaultReportEvent = value; }
		}
        public PrintWithDefaultReportMethodInvoker PreviewWithDefaultReportEvent
		{
            set { myPreviewWithDefaultReportEvent = value; }
		}
		public MethodInvoker RefreshGridEvent
		{
			set { myRefreshGridEvent = value; }
		}
		public MethodInvoker FindEvent
		{
			set { myFindEvent = value; }
		}
		public MethodInvoker GeneralPrintEvent
		{
			set { myGeneralPrintEvent = value; }
		}
		public ShowAllRecordsDelegate ShowAllRecordsEvent
		{
			set { myShowAllRecordsEvent = value; }
		}

		/// <summary>
		/// Calling this for several controls makes each one run NewDocument; the helper must know
		/// the control so the left-button check in NewControl_Click works.
		/// </summary>
		public void SetNewControl(Control ctrl)
		{
			myMouseDownHelper.Init(ctrl);
			ctrl.Click += new EventHandler(NewControl_Click);
			ctrl.Cursor = Cursors.Hand;
		}
		public void SetFindControl(Control ctrl)
		{
			myMouseDownHelper.Init(ctrl);
			ctrl.Click += new EventHandler(FindControl_Click);
			ctrl.Cursor = Cursors.Hand;
		}
		public void SetPrintControl(Control ctrl)
		{
			myMouseDownHelper.Init(ctrl);
			ctrl.Click += new EventHandler(PrintControl_Click);
			ctrl.Cursor = Cursors.Hand;
		}
		/// <summary>
		/// Each click toggles the show-all mode through ShowAll.
		/// </summary>
		public void SetShowAllControl(Control ctrl)
		{
			myMouseDownHelper.Init(ctrl);
			ctrl.Click += new EventHandler(ShowAllControl_Click);
			ctrl.Cursor = Cursors.Hand;
		}
		/// <summary>
		/// Stores the view for the hit test in barManagerMain_QueryShowPopupMenu and attaches the
		/// context menu to its grid control. Calling it twice on the same view attaches the
		/// handlers twice, so one double-click would run twice.
		/// </summary>
		public void SetMainGridView(GridView view)
		{
			myMainGridView = view;
			myMouseDownHelper.Init(view);
			view.DoubleClick += new EventHandler(MainGridView_DoubleClick);
			barManagerMain.SetPopupContextMenu(view.GridControl, popupMenuGridControl);
			view.FocusedRowChanged += new FocusedRowChangedEventHandler(MainGridView_FocusedRowChanged);
			view.EnableRightMouseDownAsRowSelect();
		}
		/// <summary>
		/// Starts disabled; it becomes enabled only after the grid's focused row changes while the
		/// view has rows.
		/// </summary>
		public void SetEditDocumentControl(Control ctrl)
		{
			myEditDocumentControl = ctrl;
			ctrl.Enabled = false;
			myMouseDownHelper.Init(ctrl);
			ctrl.Click += new EventHandler(EditDocumentControl_Click);
		}
		public void SetViewDocumentControl(Control ctrl)
		{
			myViewDocumentControl = ctrl;
			ctrl.Enabled = false;
			myMouseDownHelper.Init(ctrl);
			ctrl.Click += new EventHandler(ViewDocumentControl_Click);
		}
		public void SetDeleteDocumentControl(Control ctrl)
		{
			myDeleteDocumentControl = ctrl;
			ctrl.Enabled = false;
			myMouseDownHelper.Init(ctrl);
			ctrl.Click += new EventHandler(DeleteDocumentControl_Click);
		}
        /// <summary>
        /// Virtual so a derived controller can rewire it. It listens to the button's Preview event
        /// rather than Click, so no left-button check applies, and the event's DefaultReport flag
        /// is passed through.
        /// </summary>
        public virtual void SetPreviewWithDefaultReportControl(PreviewButton ctrl)
		{
            myPreviewWithDefaultReportControl = ctrl;
            ctrl.Enabled = false;
            myMouseDownHelper.Init(ctrl);
            ctrl.Preview += new PrintEventHandler(PreviewWithDefaultReportControl_Preview);
		}
        public virtual void SetPrintWithDefaultReportControl(PrintButton ctrl)
		{
            myPrintWithDefaultReportControl = ctrl;
            ctrl.Enabled = false;
            myMouseDownHelper.Init(ctrl);
            // Routes the button's Print event to PrintWithDefaultReport, despite the handler's
            // name.
            ctrl.Print += new PrintEventHandler(PrintWithDefaultReportControl_Preview);
		}
		public void SetRefreshGridControl(Control ctrl)
		{
			myMouseDownHelper.Init(ctrl);
			ctrl.Click += new EventHandler(RefreshGridControl_Click);
		}

		#endregion
        
		#region Document Operation
		/// <summary>
		/// Each command method calls its delegate only when it is set, so keys, buttons and menu
		/// items for an unassigned command are ignored.
		/// </summary>
		private void NewDocument()
		{
			if (myNewDocumentEvent != null)
			{
				myNewDocumentEvent();
			}
		}
		private void EditDocument()
		{
			if (myEditDocumentEvent != null)
			{
				myEditDocumentEvent();
			}
		}
		private void ViewDocument()
		{
			if (myViewDocumentEvent != null)
			{
				myViewDocumentEvent();
			}
		}
		private void DeleteDocument()
		{
			if (myDeleteDocumentEvent != null)
			{
                myDeleteDocumentEvent();
			}
		}
		/// <summary>
		/// Runs the plain preview delegate if set, then always requests a preview with the default
		/// report; when both delegates are set both run, in that order.
		/// </summary>
		private void PreviewDocument()
		{
			if (myPreviewDocumentEvent != null)
			{
                myPreviewDocumentEvent();
            }

            PreviewWithDefaultReport(true);

		}
		/// <summary>
		/// Same pairing as PreviewDocument: the plain print delegate first, then a print with the
		/// default report.
		/// </summary>
		private void PrintDocument()
		{
			if (myPrintDocumentEvent != null)
			{
				myPrintDocumentEvent();
			}

            PrintWithDefaultReport(true);

		}
        private void PreviewWithDefaultReport(bool useDefaultReport)
		{
            if (myPreviewWithDefaultReportEvent != null)
			{
                myPreviewWithDefaultReportEvent(useDefaultReport);
			}
		}

        private void PrintWithDefaultReport(bool useDefaultReport)
        {
            if (myPrintWithDefaultReportEvent != null)
            {
                myPrintWithDefaultReportEvent(useDefaultReport);
            }
        }


		private void RefreshGrid()
		{
			if(myRefreshGridEvent != null)
			{
				myRefreshGridEvent();
			}
		}
		private void Find()
		{
			if (myFindEvent != null)
			{
				myFindEvent();
			}
		}
		private void GeneralPrint()
		{
			if (myGeneralPrintEvent != null)
			{
				myGeneralPrintEvent();
			}
		}
		/// <summary>
		/// Public so the host can set the mode in code. The flag changes even when no delegate is
		/// assigned, so the key mapping switches modes on its own.
		/// </summary>
		public void ShowAll(bool show)
		{
			myIsShowAll = show;
			if (myShowAllRecordsEvent != null)
			{
				myShowAllRecordsEvent(show);
			}
		}
		
		private void ShowPopup(Point pos)
		{
			popupMenuGridControl.ShowPopup(pos);
		}
		#endregion

		#region Event
		/// <summary>
		/// e.Handled is never set, so the key still reaches other handlers after the command runs.
		/// For example, with myIsShowAll false, F2 runs Find instead of EditDocument and F7 runs
		/// GeneralPrint instead of PrintDocument.
		/// </summary>
		private void KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Insert)
			{
				NewDocument();
			}
			else if (e.KeyCode == Keys.F3)
			{
				Find();
			}
			else if (e.KeyCode == Keys.F2)
			{
				if (myIsShowAll)
				{
					EditDocument();
				}
				else
				{
					Find();
				}
			}
			else if (e.KeyCode == Keys.F12)
			{
				if (myIsShowAll)
				{
					ViewDocument();
				}
				else
				{
					Find();
				}
			}
			else if (e.KeyCode == Keys.F8)
			{
				if (myIsShowAll)
				{
					PreviewDocument();
				}
				else
				{
					GeneralPrint();
				}
			}
			else if (e.KeyCode == Keys.F7)
			{
				if (myIsShowAll)
				{
					PrintDocument();
				}
				else
				{
					GeneralPrint();
				}
			}
			else if (e.KeyCode == Keys.Delete)
			{
				if (myIsShowAll)
				{
					DeleteDocument();
				}
				else
				{
					Find();
				}
			}
			else if (e.KeyCode == Keys.F5)
			{
				RefreshGrid();
			}
			else if (e.KeyCode == Keys.F4)
			{
				// F4 toggles the mode, so pressing it twice returns to the starting state.
				ShowAll(!myIsShowAll);
			}
			else if (e.KeyCode == Keys.P && e.Alt)
			{
				GeneralPrint();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				myFormOwner.Close();
			}
		}
		/// <summary>
		/// Returns without acting unless the helper reports a left-button press; the other Click
		/// handlers below share this guard.
		/// </summary>
		private void NewControl_Click(object sender, EventArgs e)
		{
			if (! myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}
			NewDocument();
		}
		private void FindControl_Click(object sender, EventArgs e)
		{
			if (! myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}
			Find();
		}
		private void PrintControl_Click(object sender, EventArgs e)
		{
			if (! myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}
			GeneralPrint();
		}
		private void ShowAllControl_Click(object sender, EventArgs e)
		{
			if (! myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}
			ShowAll(! myIsShowAll);
		}
		/// <summary>
		/// Double-click on a TransferTo or TransferFrom cell opens the linked document; any other
		/// double-click inside a row views the row's document.
		/// </summary>
		private void MainGridView_DoubleClick(object sender, EventArgs e)
		{
			if (! myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}

			GridView view = (GridView)sender;
			// The hit info supplies the clicked column and row handle for the steps below.
			GridHitInfo hitInfo = view.GetGridHitInfo();
            bool TransferDrillDownDocResult = false;


            // With no column under the pointer nothing happens, not even ViewDocument.
            if(hitInfo.Column == null)
                return;

            #region Only For TransferTo/TransferFrom


            // Needs a TransferToDetail column in the row's table; detail text of two characters or
            // fewer is ignored.
            if (hitInfo.Column.FieldName == "TransferTo")
            {
                DataRow TFTRow = view.GetDataRow(hitInfo.RowHandle);
                if (TFTRow != null && TFTRow.Table.Columns.Contains("TransferToDetail"))
                {
                    string TDetail = TFTRow["TransferToDetail"].ToString();
                    if (TDetail.Length > 2)
                    {

                        // Splits on char 10, the line feed. The parts alternate: a two-character
                        // type followed by the numeric key, then that document's number. For
                        // example, "AB42\nN1" gives ["AB42", "N1"], type "AB", key 42.
                        String[] SplittedTDetil = TDetail.Split(System.Convert.ToChar(10));

                        String DrillToDocType = "";
                        long DrillToDocKey = 0;


                        // Exactly two parts means one linked document, which opens directly
                        // without a dialog. If the key fails to parse it stays 0, nothing opens,
                        // and the code falls through to ViewDocument.
                        if (SplittedTDetil.Length == 2)
                        {
                            if (SplittedTDetil[0].Length > 2)
                            {
                                DrillToDocType = SplittedTDetil[0].Substring(0, 2);
                                if (!long.TryParse(SplittedTDetil[0].Substring(2), out DrillToDocKey))
                                    DrillToDocKey = 0;
                            }
                        }
                        else
                        {

                            // With any other part count the user picks from a list of candidate
                            // documents.
                            DataTable dtTDDocList = new DataTable();
                            dtTDDocList.Columns.Add("DocType", typeof(String));
                            dtTDDocList.Columns.Add("DocNo", typeof(String));
                            dtTDDocList.Columns.Add("DocKey", typeof(long));

                            // Integer division drops an odd trailing part: 5 parts give 2
                            // documents, read from indexes 0 and 2, and part 4 is ignored. Text
                            // without a line feed gives 0 documents and an empty list.
                            int NoOfDoc = (SplittedTDetil.Length / 2);
                            for (int i = 0; i < NoOfDoc; i++)
                            {
                                int index = 2 * i;
                                String CompactedDoc = SplittedTDetil[index];
                                // An entry with only a type or with an unparseable key is skipped
                                // together with its document number.
                                if (CompactedDoc.Length <= 2)
                                    continue;

                                long DK;
                                if (!long.TryParse(CompactedDoc.Substring(2), out DK))
                                    continue;

                                DataRow TDRow = dtTDDocList.NewRow();

                                TDRow["DocType"] = CompactedDoc.Substring(0, 2);
                                TDRow["DocKey"] = DK;
                                TDRow["DocNo"] = SplittedTDetil[index + 1];

                                dtTDDocList.Rows.Add(TDRow);
                            }

                            // The using block disposes the dialog. Cancel leaves the whole
                            // handler, so the row is not viewed either.
                            using (FormSelectTransferToDocument frmSelTransferDoc = new FormSelectTransferToDocument(dtTDDocList))
                            {
                                if (frmSelTransferDoc.ShowDialog() == DialogResult.Cancel)
                                    return;

                                DataRow SelectedRow = frmSelTransferDoc.GetSelectedRow();
                                DrillToDocType = SelectedRow["DocType"].ToString();
                                DrillToDocKey = CYDETOR.Data.Convert.ToInt64(SelectedRow["DocKey"].ToString());
                            }
                        }

                        // A document opens only with a non-empty type and a positive key. Setting
                        // the flag stops the ViewDocument fallback below.
                        if ((DrillToDocType.Length > 0) && (DrillToDocKey > 0))
                        {
                            TransferDrillDownDocResult = true;
                            DocumentDispatcher.Open(myDBSetting, DrillToDocType, DrillToDocKey);
                            
                        }

                    }
                    
                    
                }

            }
            else if (hitInfo.Column.FieldName == "TransferFrom")
            {

                // Mirrors the TransferTo branch but reads TransferFromDetail.
                DataRow TFRow = view.GetDataRow(hitInfo.RowHandle);
                if (TFRow != null && TFRow.Table.Columns.Contains("TransferFromDetail"))
                {
                    string TDetail = TFRow["TransferFromDetail"].ToString();
                    if (TDetail.Length > 2)
                    {

                        String[] SplittedTDetil = TDetail.Split(System.Convert.ToChar(10));

                        String DrillToDocType = "";
                        long DrillToDocKey = 0;


                        if (SplittedTDetil.Length == 2)
                        {
                            if (SplittedTDetil[0].Length > 2)
                            {
                                DrillToDocType = SplittedTDetil[0].Substring(0, 2);
                                if (!long.TryParse(SplittedTDetil[0].Substring(2), out DrillToDocKey))
                                    DrillToDocKey = 0;
                            }
                        }
                        else
                        {

                            DataTable dtTDDocList = new DataTable();
                            dtTDDocList.Columns.Add("DocType", typeof(String));
                            dtTDDocList.Columns.Add("DocNo", typeof(String));
                            dtTDDocList.Columns.Add("DocKey", typeof(long));

                            int NoOfDoc = (SplittedTDetil.Length / 2);
                            for (int i = 0; i < NoOfDoc; i++)
                            {
                                int index = 2 * i;
                                String CompactedDoc = SplittedTDetil[index];
                                if (CompactedDoc.Length <= 2)
                                    continue;

                                long DK;
                                if (!long.TryParse(CompactedDoc.Substring(2), out DK))
                                    continue;

                                DataRow TDRow = dtTDDocList.NewRow();

                                TDRow["DocType"] = CompactedDoc.Substring(0, 2);
                                TDRow["DocKey"] = DK;
                                TDRow["DocNo"] = SplittedTDetil[index + 1];

                                dtTDDocList.Rows.Add(TDRow);
                            }

                            // Reuses the TransferTo selection dialog and changes only its title.
                            using (FormSelectTransferToDocument frmSelTransferDoc = new FormSelectTransferToDocument(dtTDDocList))
                            {
                                frmSelTransferDoc.Text = "Select a Transfer From document to drill down";

                                if (frmSelTransferDoc.ShowDialog() == DialogResult.Cancel)
                                    return;

                                DataRow SelectedRow = frmSelTransferDoc.GetSelectedRow();
                                DrillToDocType = SelectedRow["DocType"].ToString();
                                DrillToDocKey = CYDETOR.Data.Convert.ToInt64(SelectedRow["DocKey"].ToString());
                            }
                        }

                        if ((DrillToDocType.Length > 0) && (DrillToDocKey > 0))
                        {
                            TransferDrillDownDocResult = true;
                            DocumentDispatcher.Open(myDBSetting, DrillToDocType, DrillToDocKey);

                        }

                    }
                }
            }
            #endregion


            // Runs when no linked document was opened and the click was in a row, including a
            // TransferTo cell with empty detail or a parse failure.
            if ((!TransferDrillDownDocResult) && (hitInfo.InRow))
            {
                ViewDocument();
            }
		}
		#endregion

		
		#region Private Methods
		/// <summary>
		/// Enables the per-document controls when the view has any rows, whatever row is focused.
		/// Null checks skip controls that were never registered.
		/// </summary>
		private void MainGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			bool hasRows = ((GridView)sender).RowCount > 0;

			if (myEditDocumentControl != null)
			{
				myEditDocumentControl.Enabled = hasRows;
			}
			if (myViewDocumentControl != null)
			{
				myViewDocumentControl.Enabled = hasRows;
			}
			if (myDeleteDocumentControl != null)
			{
				myDeleteDocumentControl.Enabled = hasRows;
			}
			if (myPreviewDocumentControl != null)
			{
				myPreviewDocumentControl.Enabled = hasRows;
			}
			if (myPrintDocumentControl != null)
			{
				myPrintDocumentControl.Enabled = hasRows;
			}
			if (myPreviewWithDefaultReportControl != null)
			{
				myPreviewWithDefaultReportControl.Enabled = hasRows;
			}
			if (myPrintWithDefaultReportControl != null)
			{
				myPrintWithDefaultReportControl.Enabled = hasRows;
			}

		}
		private void EditDocumentControl_Click(object sender, EventArgs e)
		{
			if (! myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}
			EditDocument();
		}
		private void ViewDocumentControl_Click(object sender, EventArgs e)
		{
			if (! myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}
			ViewDocument();
		}
		private void DeleteDocumentControl_Click(object sender, EventArgs e)
		{
			if (! myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}
			DeleteDocument();
		}
        /// <summary>
        /// No left-button check here, because the button raises its own event; the DefaultReport
        /// flag passes through unchanged.
        /// </summary>
        private void PreviewWithDefaultReportControl_Preview(object sender, PrintEventArgs e)
		{
            PreviewWithDefaultReport(e.DefaultReport);
		}

        private void PrintWithDefaultReportControl_Preview(object sender, PrintEventArgs e)
        {
            PrintWithDefaultReport(e.DefaultReport);
        }

		private void RefreshGridControl_Click(object sender, EventArgs e)
		{
			if (! myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}
			RefreshGrid();
		}
		#endregion
		#region Menu event handler
		/// <summary>
		/// Menu item handlers skip the left-button check that the control Click handlers use.
		/// </summary>
		private void dxMenuNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			NewDocument();
		}

		private void dxMenuEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			EditDocument();
		}

		private void dxMenuView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ViewDocument();
		}

		private void dxMenuPreview_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			PreviewDocument();
		}

		private void dxMenuPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			PrintDocument();
		}

		private void dxMenuDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			DeleteDocument();
		}

		private void dxMenuRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			RefreshGrid();
		}

		#endregion
		/// <summary>
		/// Reacts only to the grid menu. Over a row, all per-document items show. Over the empty
		/// area below the rows they hide, leaving New, Refresh and any AddPopupMenu items. Anywhere
		/// else, such as a column header, the menu is cancelled.
		/// </summary>
		private void barManagerMain_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
		{
			if (e.Menu != popupMenuGridControl)
			{
				return;
			}

			GridHitInfo hitInfo = myMainGridView.GetGridHitInfo();
			
			if (hitInfo.InRow)
			{
				barBtnEdit.Visibility = barBtnView.Visibility = barBtnPreview.Visibility = 
						barBtnPrint.Visibility = barBtnDelete.Visibility = BarItemVisibility.Always;
				return;
			}
			else if (hitInfo.HitTest == GridHitTest.EmptyRow)
			{
				barBtnEdit.Visibility = barBtnView.Visibility = barBtnPreview.Visibility = 
						barBtnPrint.Visibility = barBtnDelete.Visibility = BarItemVisibility.Never;
				return;
			}
			e.Cancel = true;
		}

	}

}
