/*
 * Searches purchase orders, lets the user tick rows in a grid, and previews or prints the ticked
 * rows as either a per-document report or a listing report. The constructor loads the criteria
 * from a settings file and binds them to the filter controls and combo boxes; closing or disposing
 * the form saves them again. BasicSearch or AdvancedSearch fill one shared DataTable, add the
 * ToBeUpdate tick column when it is absent, and then pass the table to a script hook. The preview
 * and print handlers read the ticks from that same table and cache the built report data source
 * until the ticked keys or the report options change. Module settings and access rights reshape
 * the criteria panel and the design menu through listeners registered during construction and
 * load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder {
	/// <summary>
	/// The form owns the result table, the criteria object and the report cache, and every handler
	/// below works on those shared fields instead of passing data between methods.
	/// </summary>
	[SingleInstanceThreadForm]
	public class FormPurchaseOrderPrintListing : DevExpress.XtraEditors.XtraForm {
		#region Helper Class for Scripting
		/// <summary>
		/// Gives script methods a handle on the form, reaching the report command, panels, tab
		/// control, grid and database setting; each property reads the form's field when it is
		/// called, so it reflects whatever the form holds at that moment.
		/// </summary>
		public class FormEventArgs {
			private FormPurchaseOrderPrintListing myForm;

			public FormEventArgs(FormPurchaseOrderPrintListing form) {
				myForm = form;
			}

			public PurchaseOrderListingReport Command {
				get { return myForm.myReportCommand; }
			}

			public DevExpress.XtraEditors.PanelControl PanelCriteria {
				get { return myForm.panelCriteria; }
			}

			public DevExpress.XtraEditors.PanelControl PanelButtons {
				get { return myForm.panelControl1; }
			}

			public DevExpress.XtraTab.XtraTabControl TabControl {
				get { return myForm.tabControl1; }
			}

			public DevExpress.XtraGrid.GridControl GridControl {
				get { return myForm.purchaseOrderGrid1.GridControl; }
			}

			public FormPurchaseOrderPrintListing Form {
				get { return myForm; }
			}

			public DBSetting DBSetting {
				get { return myForm.myDBSetting; }
			}
		}

		/// <summary>
		/// Passed to the script method OnFormInitialize from the Load handler; it adds nothing to
		/// the base wrapper.
		/// </summary>
		public class FormInitializeEventArgs : FormEventArgs {
			public FormInitializeEventArgs(FormPurchaseOrderPrintListing form) : base(form) { 
			}
		}

		/// <summary>
		/// Passed to OnFormInquiry after a basic or advanced search, carrying the filled result
		/// table alongside the form.
		/// </summary>
		public class FormInquiryEventArgs : FormEventArgs {
			private DataTable myResultTable;

			public FormInquiryEventArgs(FormPurchaseOrderPrintListing form, DataTable resultTable) : base(form) {
				myResultTable = resultTable;
			}

			public DataTable ResultTable {
				get { return myResultTable; }
			}
		}
		#endregion

		#region Member Variable
        private DBSetting myDBSetting;
		/// <summary>
		/// The one result table for the life of the form, assigned only in the constructor: the
		/// grid binds to it, searches refill it, and the selection and print code read its
		/// ToBeUpdate ticks.
		/// </summary>
		private DataTable myDataTable;
		private PurchaseOrderListingReport myReportCommand;
		/// <summary>
		/// Created on first use by AdvancedSearch and kept afterwards, so the advanced dialog
		/// reopens with the criteria used last time.
		/// </summary>
		private PurchaseOrderAdvanceCriteria myCriteria;
		/// <summary>
		/// Makes BasicSearch return at once while a search is filling the table; AdvancedSearch
		/// sets and clears it but does not test it.
		/// </summary>
		private bool myInSearch;
		private PurchaseOrderReportingCriteria myReportingCriteria;
		/// <summary>
		/// Once ReloadAllColumns sets this it stays true, so every later Inquiry click asks the
		/// grid for its full column list.
		/// </summary>
		private bool myLoadAllColumns = false;
		
		//Report Listing 
		private ListingGroupByOption oldGroupBy;
		/// <summary>
		/// oldGroupBy, oldSortBy, oldReportType and oldShowCriteria record the options in force
		/// when oldDataSource was last built; the preview and print handlers compare against them
		/// to decide whether a rebuild is needed.
		/// </summary>
		private ListingSortByOption oldSortBy;
		//Report Type
		private int oldReportType;
		private bool oldShowCriteria;
		/// <summary>
		/// Set by RefreshDesignReport from the system option that ties the location filter to the
		/// user's main location.
		/// </summary>
		private bool myFilterByLocation;

		private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
		private MouseDownHelper myMouseDownHelper=null;
		/// <summary>
		/// Set only when an advanced search is accepted and cleared by every basic search; the
		/// listing report data source receives it, so a listing built after a basic search is
		/// passed null here.
		/// </summary>
		private PurchaseOrderAdvanceCriteria myAdvancedCriteria;
        protected UserAuthentication myUserAuthentication;
        /// <summary>
        /// Holds the last report data source built by a preview or print handler and is reused
        /// while the cache check finds no change.
        /// </summary>
        private object oldDataSource = new object();

        //Saving Print Button State
        private ArrayList oldDocKeyList = new ArrayList();
		#endregion

        #region View DataSource
        /// <summary>
        /// Returns the shared result table itself, the same instance the grid is bound to.
        /// </summary>
        public DataTable MasterDataTable {
            get {
                return myDataTable;
            }
        }

        public PurchaseOrderReportingCriteria PurchaseOrderReportingCriteria {
            get {
                return myReportingCriteria;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The order of steps matters: the combo boxes get their items before LoadCriteria selects
        /// indexes, the criteria are loaded before the selectors and the report type handler use
        /// them, and the location lock is applied after the selectors are initialised.
        /// </summary>
        public FormPurchaseOrderPrintListing(DBSetting dbSetting) {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this); //Runtime NLS

            // Scripts registered under PurchaseOrderListing receive OnFormInitialize and
            // OnFormInquiry through this object.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "PurchaseOrderListing");

			purchaseOrderGrid1.Initialize(dbSetting);

			myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myReportCommand = PurchaseOrderListingReport.Create(dbSetting);

            // The item order must follow the enum ordinals, because LoadCriteria casts saved enum
            // values to SelectedIndex and the change handlers cast SelectedIndex back to the
            // enums.
            cbEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingGroupByOption)));
            cbEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            cbEditReportType.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(PurchaseOrderReportTypeOption)));
            cbCancelledStatus.Properties.Items.AddRange( Localizer.GetEnumStrings(typeof(CancelledDocumentOption)) );

			myDataTable = new DataTable();
            DataColumn dc = new DataColumn("ToDocType", typeof(string));
			myDataTable.Columns.Add(dc);
            dc = new DataColumn("ToDocNo", typeof(string));
			myDataTable.Columns.Add(dc);
            dc = new DataColumn("ToDocDate", typeof(string));
			myDataTable.Columns.Add(dc);

			purchaseOrderGrid1.DataSource = myDataTable;

			// Must run before InitUserControls, which hands this criteria object's filters to the
			// selector controls, and before the report type is set below, whose handler writes to
			// myReportingCriteria without a null check.
			LoadCriteria();

			//Initialize search Result
			ucSearchResult1.Initialize(purchaseOrderGrid1.GridView, "ToBeUpdate");

			//Check if disable enter in search screen
			this.Tag = EnterKeyMessageFilter.NoFilter;

			//Initialize the usercontrols
			InitUserControls();
			// Index 1 is the listing style; setting it fires
			// cbEditReportType_SelectedIndexChanged, which points both print buttons at the
			// listing report and records that choice in the criteria, replacing any saved report
			// type.
			cbEditReportType.SelectedIndex = 1;

            // Runs after InitUserControls so that, when location filtering is on, the fixed
            // main-location range replaces the location filter taken from the saved criteria.
            RefreshDesignReport();

			// The helper records which mouse button went down on the grid view, which the
			// double-click handler tests because a plain EventArgs carries no button.
			myMouseDownHelper = new MouseDownHelper();
			myMouseDownHelper.Init(purchaseOrderGrid1.GridView);
			
			purchaseOrderGrid1.GridView.DoubleClick += new EventHandler(this.GridView_DoubleClick);
			// Registered with this form as owner, so the design menu and the location lock are
			// recomputed whenever access rights change.
			myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);

			Help.HelpProvider.SetHelpTopic(panelHeader1, "Purchase_Order.htm#pur006");
			Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(PurchaseOrderString.OpenedPrintPurchaseOrderListingWindow, myUserAuthentication.LoginUserID),"");
        }
        #endregion

        #region Search Related function

		/// <summary>
		/// Writes the whole criteria object, including the filter objects handed to the selector
		/// controls, under the same settings name LoadCriteria reads; both the Closing handler and
		/// Dispose call it.
		/// </summary>
		private void SaveCriteria() {
			// Save the current criteira setting
			PersistenceUtil.SaveCriteriaData(myDBSetting, this.myReportingCriteria, "PurchaseOrderDocumentListingReport.setting");
		}

        // load the criteria setting load from persistence manager
        private void LoadCriteria()
        {
			// When nothing is loaded the result is null, and a new criteria object supplies the
			// defaults.
			myReportingCriteria = (PurchaseOrderReportingCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "PurchaseOrderDocumentListingReport.setting");
            if (myReportingCriteria == null)
                myReportingCriteria = new PurchaseOrderReportingCriteria();

            // Setting these indexes fires the SelectedIndexChanged handlers, which write the same
            // values back into myReportingCriteria; the field is already assigned at this point,
            // so their null checks pass.
            cbEditGroupBy.SelectedIndex = (int)myReportingCriteria.GroupBy;
            cbEditSortBy.SelectedIndex = (int)myReportingCriteria.SortBy;

            ucSearchResult1.KeepSearchResult = myReportingCriteria.KeepSearchResult;
			chkEditShowCriteria.Checked = myReportingCriteria.IsShowCriteria;
            cbCancelledStatus.SelectedIndex = (int)myReportingCriteria.IsPrintCancelled;
        }

		
		//Initialize the Search Filter
		private void InitUserControls(){
            // Each selector is given the filter object owned by myReportingCriteria, so what the
            // user picks in the controls is what the search and SaveCriteria later read.
            ucCurrencySelector1.Initialize(myDBSetting, myReportingCriteria.CurrencyFilter);
            ucDateSelector1.Initialize(myDBSetting, myReportingCriteria.DateFilter);
            ucCreditorSelector1.Initialize(myDBSetting, myReportingCriteria.CreditorFilter);
			ucPurchaseAgentSelector1.Initialize(myDBSetting, myReportingCriteria.AgentFilter);
            ucPurchaseOrderSelector1.Initialize(myDBSetting, myReportingCriteria.DocumentFilter);
            ucAreaSelector1.Initialize(myDBSetting, myReportingCriteria.AreaFilter);
            ucCreditorTypeSelector1.Initialize(myDBSetting, myReportingCriteria.CreditorTypeFilter);
            ucLocationSelector1.Initialize(myDBSetting, myReportingCriteria.PurchaseLocationFilter);
			// WholeLocationAccess replaces the AllLocation type set for this control in
			// InitializeComponent.
			ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.WholeLocationAccess;
		}
		
		/// <summary>
		/// The grid is detached while the report command fills myDataTable, the tick column is
		/// added if the result lacks it, a month-year value is generated from DocDate, and the grid
		/// is rebound; isSearchAll is passed straight to BuildSQLColumnList.
		/// </summary>
		private void BasicSearch(bool isSearchAll) {
            // Clearing the cached key list makes the next preview or print rebuild its data
            // source, since a non-empty tick selection can no longer match an empty list's count.
            oldDocKeyList = new ArrayList();
  			if(myInSearch) {
				return;
			}
			myInSearch = true;
			// Commits any pending cell edit, then unbinds the grid so it is not bound while the
			// table is refilled.
			purchaseOrderGrid1.EndEdit();
			purchaseOrderGrid1.DataSource = null;

			try {
				purchaseOrderGrid1.GridControl.MainView.UpdateCurrentRow();
				// The keep-result choice is copied into the criteria before the search command,
				// which receives the criteria, runs.
				myReportingCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

                string columnList = purchaseOrderGrid1.BuildSQLColumnList(isSearchAll);

                // Fills myDataTable in place, receiving the built column list and the tick column
                // name.
                myReportCommand.DocumentListingBasicSearch(myReportingCriteria, columnList, myDataTable, "ToBeUpdate");

				// The tick column is added only when absent, so repeated searches keep a single
				// ToBeUpdate column.
				if( myDataTable.Columns.IndexOf("ToBeUpdate") < 0 ) {
					AddNewColumn();
				}

                CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                purchaseOrderGrid1.DataSource = myDataTable;

                // A basic search discards the advanced criteria, so a listing report built
                // afterwards gets null for them.
                myAdvancedCriteria = null;
			}
			finally {
				// Reset in finally so a search that throws does not leave every later basic search
				// returning early.
				myInSearch = false;
			}

				// The inquiry script runs after the finally block, so it is reached only when the
				// search returned normally; an exception from the search skips it and propagates
				// to the caller.
				FormInquiryEventArgs e = new FormInquiryEventArgs(this, myDataTable);
				myScriptObject.RunMethod("OnFormInquiry", new Type[]{e.GetType()}, new object[]{e});
		}

		/// <summary>
		/// Shows the advanced search dialog over myCriteria and, on OK, fills the shared table with
		/// AdvSearch2 and runs the inquiry script; Cancel leaves the table, the cache and the
		/// criteria text untouched.
		/// </summary>
		private void AdvancedSearch() {
			if(myCriteria == null) {
				myCriteria = new PurchaseOrderAdvanceCriteria(myDBSetting);
			}
			myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			// The dialog works on myCriteria directly, and nothing inside the if runs unless it
			// closes with OK.
			using(CYDETOR.TelroNex.FilterUI.FormAdvancedSearch f=new CYDETOR.TelroNex.FilterUI.FormAdvancedSearch(myCriteria, myDBSetting)) {
				if(f.ShowDialog(this) == DialogResult.OK){

					// Kept for the listing report, which passes it to
					// GetDocumentListingReportDataSource.
					this.myAdvancedCriteria = myCriteria;

					if( myDataTable.Columns.IndexOf("ToBeUpdate") < 0 ) {
						AddNewColumn();
					}
					// The criteria tab now shows the advanced criteria text; an Inquiry click
					// later replaces it with the basic criteria text.
					memoEdit_Criteria.Lines = myCriteria.BuildReadableTextArray();
					ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
					System.Windows.Forms.Cursor tempCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;
					// Clearing the key list forces the next preview or print to rebuild its data
					// source for the new result.
					oldDocKeyList = new System.Collections.ArrayList();
                    myInSearch = true;
					try {
                        string columnList = purchaseOrderGrid1.BuildSQLColumnList(false);
						
						// Unlike BasicSearch, the grid stays bound while AdvSearch2 fills the
						// table.
						myReportCommand.AdvSearch2(myCriteria, columnList, myDataTable, "ToBeUpdate");

                        CommonFunction.GenerateMonthYear(myDataTable, "DocDate");

                    } catch (AppException ex) {
                        // Only AppException is caught and shown; any other exception leaves
                        // through the finally block, which still runs CheckAll, clears the busy
                        // flag and restores the cursor.
                        AppMessage.ShowErrorMessage(ex.Message);
                    } finally {
						ucSearchResult1.CheckAll();
                        myInSearch = false;
						Cursor.Current = tempCursor;
					}
					// Also reached after an AppException was shown, because the catch above does
					// not rethrow, so the script sees whatever the table holds then.
					FormInquiryEventArgs e = new FormInquiryEventArgs(this, myDataTable);
					myScriptObject.RunMethod("OnFormInquiry", new Type[]{e.GetType()}, new object[]{e});
				}
			}
		}

		/// <summary>
		/// The tick column allows null but defaults to false; GetSelectedDocNos treats a null tick
		/// as unticked by testing IsNull before converting.
		/// </summary>
		private void AddNewColumn() {
			DataColumn dcToBeUpdate = new DataColumn();
			dcToBeUpdate.DataType = typeof(System.Boolean);
			dcToBeUpdate.AllowDBNull = true;
			dcToBeUpdate.Caption = "Check";
			dcToBeUpdate.ColumnName = "ToBeUpdate";
			dcToBeUpdate.DefaultValue = false;
			myDataTable.Columns.Add(dcToBeUpdate);
		}

		/// <summary>
		/// Sets ascending sort on the one grid column matching the chosen ListingSortByOption and
		/// clears sorting on the other.
		/// </summary>
		private void SortByOption() {
            ListingSortByOption sortBy = (ListingSortByOption)cbEditSortBy.SelectedIndex;

            // Array position must match the enum ordinal, 0 for DocNo and 1 for DocDate, and both
            // names must exist as columns in the grid view.
            string[] names = { "DocNo", "DocDate"};

			for (int i = 0; i < names.Length; i++) {
				string sColumnName = names[i];
                // With SortBy at 1, i = 0 sets DocNo to None and i = 1 sets DocDate ascending; an
                // index of -1 matches neither and clears both.
                if (i == (int)sortBy) {
                    //sort Grid
                    this.purchaseOrderGrid1.GridView.Columns[sColumnName].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                } else {
                    this.purchaseOrderGrid1.GridView.Columns[sColumnName].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
			}
		}

        public long[] GetSelectedDocKeys() {
			// Pushes pending grid edits into the table first so a tick just clicked is counted.
			GridViewUtils.UpdateData(purchaseOrderGrid1.GridView);
            long[] result = new long[0];
            // Returns an empty array when nothing is ticked, whichever row has focus. The preview
            // and print handlers treat an empty result as "nothing selected" and stop there.
            if (myDataTable.Select("ToBeUpdate = True").Length != 0) {
                // Keys come from the DocKey column of the rows whose ToBeUpdate is true.
                result = DataTableHelper.GetSelectedKeyArray("ToBeUpdate", "DocKey", myDataTable);
            }
            return result;
        }

        /// <summary>
        /// Walks the rows directly so it can skip deleted rows and null ticks; the result follows
        /// table order, not grid order.
        /// </summary>
        public string[] GetSelectedDocNos() {
            // Ends the grid edit first so the tick being edited is already in the table.
            purchaseOrderGrid1.EndEdit();
			List<String> result = new List<String>();
            foreach (DataRow dr in myDataTable.Rows) {
				if (dr.RowState != DataRowState.Deleted && !dr.IsNull("ToBeUpdate") && System.Convert.ToBoolean(dr["ToBeUpdate"]))
					result.Add(dr["DocNo"].ToString());
            }
			return result.ToArray();
        }
        #endregion

		/// <summary>
		/// Public and virtual, and also the access-right listener: both design menu items depend on
		/// TOOLS_RPT_SHOW, and the location selector is locked or freed from the system option.
		/// </summary>
		public virtual void RefreshDesignReport()
		{
			bool shown = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
			this.barBtnDesignDocumentStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(shown);
			this.barBtnDesignListingStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(shown);
			// The location part is skipped when the selector is null.
			if(ucLocationSelector1 == null) return;
			myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight;
			if(myFilterByLocation)
			{
				// With From and To both set to MainLocation the range covers that one location;
				// ApplyFilter is called after all three values are set, and the control is then
				// disabled so the range cannot be changed here.
				ucLocationSelector1.Filter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.ByRange;
				ucLocationSelector1.Filter.From = myUserAuthentication.MainLocation;
				ucLocationSelector1.Filter.To = myUserAuthentication.MainLocation;
				ucLocationSelector1.ApplyFilter();
				ucLocationSelector1.Enabled = false;
			}
			else
			{
				// Turning the option off enables the control again but leaves any range forced
				// earlier in place.
				ucLocationSelector1.Enabled = true;
			}
		}

		/// <summary>
		/// Opens the focused row of whichever view has focus as a PO document; when GetDataRow
		/// returns null, for example for a group row, nothing opens.
		/// </summary>
		private void GoToDocument()
		{
			DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)this.purchaseOrderGrid1.GridControl.FocusedView;
			DataRow dr = view.GetDataRow(view.FocusedRowHandle);
			if(dr != null)
			{
				string DocType = "PO";
				// DocKey is converted to long with the library converter before dispatching.
				long DocKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, DocType, DocKey);
			}
		}

		private void GridView_DoubleClick(object sender, EventArgs e)
		{
			if(!myMouseDownHelper.IsLeftMouseDown) return; //only left button down
			// Opens the document only when the click landed on a row and the user holds
			// SYS_BHV_DRILLDOWN; clicks on headers or empty space do nothing.
			if(GridViewUtils.GetGridHitInfo((GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
			{
				this.GoToDocument();
			}
		}

        #region Event Handler
		private void purchaseOrderGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {
			// Delegates the group panel drawing to the shared helper with the database setting.
			GridViewHelper.DrawGroupPanelString(sender, e, false, myDBSetting);
		}

        private void simpleButtonAdvanceSearch_Click(object sender, System.EventArgs e) {
            AdvancedSearch();
			return;
        }

        /// <summary>
        /// Saves the criteria so the filters and options reopen as they were left.
        /// </summary>
        private void FormPOList_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			// Save the current criteira setting
            this.SaveCriteria();
        }
        #endregion

        
		/// <summary>
		/// Raised by the grid's ReloadAllColumnsEvent; searches again with every column and keeps
		/// that choice for later inquiries.
		/// </summary>
		private void ReloadAllColumns(object sender, EventArgs e) {
			this.myLoadAllColumns = true;
			BasicSearch(true);
		}

		private void simpleButtonCancel_Click(object sender, EventArgs e) {
			this.Close();
		}

        #region simpleButtonSearch
        private void sbtnInquiry_Click(object sender, System.EventArgs e)
        {
            // Empty text means no report type item is selected, so the search is refused before
            // anything runs.
            if (cbEditReportType.Text == "")
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseOrderStringId.InfoMessage_ReportTypeDoesNotSelected));
                return;
            }

            // Uses the full column list only once ReloadAllColumns has fired.
            this.BasicSearch(this.myLoadAllColumns);

            // The log records the criteria memo text as it stands before the memo is refreshed
            // three lines below.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(PurchaseOrderString.InquiredPrintPurchaseOrderListing, myUserAuthentication.LoginUserID), memoEdit_Criteria.Text);

			// Applies the chosen sort to the freshly bound data, then CheckAll on the search
			// result control and the readable criteria are refreshed.
			this.SortByOption();
			this.ucSearchResult1.CheckAll();
			memoEdit_Criteria.Lines = myReportingCriteria.ReadableTextArray;
            // Enabled once the grid has a data source; a search that throws never reaches this
            // line and leaves it as it was.
            sbtnToggleOptions.Enabled = purchaseOrderGrid1.DataSource != null;
		}
        #endregion

        #region Report Listing Option

        private void cbEditGroupBy_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (myReportingCriteria != null) {
                // Casts the index straight to the enum, so the item order has to follow
                // ListingGroupByOption.
                myReportingCriteria.GroupBy = (ListingGroupByOption)cbEditGroupBy.SelectedIndex;
            }
        }

        private void cbEditSortBy_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (myReportingCriteria == null)
                return;

            // An index of -1 is cast and stored in the criteria before the text test below.
            myReportingCriteria.SortBy = (ListingSortByOption)cbEditSortBy.SelectedIndex;
            // Empty text means nothing is selected, so the grid sort is left alone.
            if (cbEditSortBy.Text != "")
            {
                SortByOption();
                return;
            }
        }
        #endregion

        #region Report Type Part
        /// <summary>
        /// Index 0 is the document style and 1 the listing style, the same indexes the preview and
        /// print handlers test; any other index leaves the buttons and the criteria unchanged.
        /// </summary>
        private void cbEditReportType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cbEditReportType.SelectedIndex == 0) {
                //document style report
                myReportingCriteria.ReportTypeOption = PurchaseOrderReportTypeOption.BatchPrintPurchaseOrder;

                // These are the same report names the design menu items pass to
                // ReportTool.DesignReport, and PreviewReport and PrintReport receive them through
                // ReportType.
                printButton1.ReportType = "Purchase Order Document";
				printButton1.SetDBSetting(myDBSetting);
				previewButton1.ReportType = "Purchase Order Document";
				previewButton1.SetDBSetting(myDBSetting);
            } else if (cbEditReportType.SelectedIndex == 1) {
                //listing style report
                myReportingCriteria.ReportTypeOption = PurchaseOrderReportTypeOption.PrintPurchaseOrderListing;

                printButton1.ReportType = "Purchase Order Listing";
				printButton1.SetDBSetting(myDBSetting);
				previewButton1.ReportType = "Purchase Order Listing";
				previewButton1.SetDBSetting(myDBSetting);
            }
        }
		#endregion

        #region Cancelled Status Part
        private void cbCancelledStatus_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (myReportingCriteria != null)
                myReportingCriteria.IsPrintCancelled = (CancelledDocumentOption)cbCancelledStatus.SelectedIndex;
        }
        #endregion

        #region Show Criteria Part
		private void chkEditShowCriteria_CheckedChanged( object sender, System.EventArgs e) {
			if(myReportingCriteria != null)
				myReportingCriteria.IsShowCriteria = chkEditShowCriteria.Checked;
		}

		#endregion

		/// <summary>
		/// Shows or hides the criteria panel and sets the button caption to the action the next
		/// click will perform.
		/// </summary>
		private void sbtnToggleOptions_Click(object sender, System.EventArgs e) {
			panelCriteria.Visible = !panelCriteria.Visible;
			if (panelCriteria.Visible) {
				sbtnToggleOptions.Text = Localizer.GetString(PurchaseOrderStringId.Code_HideOptions);
			} else {
				sbtnToggleOptions.Text = Localizer.GetString(PurchaseOrderStringId.Code_ShowOptions);
			}
		}

        #region Key Handler
        private void FormPOPrintSearch_Load(object sender, System.EventArgs e) {
			// Lays out the criteria panel for the current modules before registering for module
			// changes, then runs the initialise script on the finished form.
			this.SetModuleFeature();
			// Registered with this form as owner; later module changes reach SetModuleFeature
			// through InvokeModuleFeature.
			ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(this.InvokeModuleFeature, this);
			FormInitialize();
        }

        #region Form Initiazition & Inquiry
        private void FormInitialize()
        {
            // Runs OnFormInitialize with the wrapper, so scripts can adjust panels, grid and tabs
            // once the form has loaded.
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[]{e.GetType()}, new object[]{e});
        }
        #endregion

        private void FormPOPrintSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so the form sees these keys before the
            // focused control; each shortcut clicks its button only when that button is enabled,
            // so a disabled action cannot be triggered by key.
            if (e.KeyCode == Keys.F9)
            {
                if (sbtnInquiry.Enabled)
                {
                    sbtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (previewButton1.Enabled)
                {
                    previewButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (printButton1.Enabled)
                {
                    printButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled)
                {
                    sbtnToggleOptions.PerformClick();
                }
            }
        }
        #endregion

        #region Previe and Print Button
        /// <summary>
        /// Previews the ticked orders: access rights are checked, the report data source is rebuilt
        /// or reused from the cache, and ReportTool shows the preview with the rights for print and
        /// export attached.
        /// </summary>
        private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
			long[] docKeys = GetSelectedDocKeys();

			if( docKeys.Length == 0) {
				AppMessage.ShowMessage(this, Localizer.GetString(PurchaseOrderStringId.ErrorMessage_PODoesNotSelected));
				// Setting DialogResult to None keeps a modal form open after the message.
				this.DialogResult = DialogResult.None;
				return;
			}
				
			if (cbEditReportType.SelectedIndex == 0) {
				//document style report
				if( !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_DOC_REPORT_PREVIEW",this))
					return;

                // Validate document printed access right
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    // When printed-document rights are on, each ticked row with a print count
                    // above zero needs INV_PURCHASE_PO_PRINTED_PREVIEW, and the first row that
                    // fails ends the preview with nothing shown.
                    DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = True");

                    foreach (System.Data.DataRow row in selectedRows)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "PO", CYDETOR.Data.Convert.ToInt64(row["DocKey"])) > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_PREVIEW", this,
                            Localizer.GetString(InvoicingStringId.InaccesibleString_PrintedPreview, row["DocNo"].ToString())))
                            return;
                    }
                }
					
				System.Windows.Forms.Cursor cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				bool forceRefresh = false;

				DataRow[] selectedDataRows = myDataTable.Select("ToBeUpdate = TRUE");
				// The cached source is reused only when the count matches, the last build was
				// document style, and every ticked key is in the list; ticking keys 5 and 7 after
				// a build for 5 and 7 reuses it, while 5 and 9 rebuilds because 9 is missing.
				if (selectedDataRows.Length == oldDocKeyList.Count && oldReportType == 0) {
					foreach (System.Data.DataRow row in selectedDataRows) {
						if (!this.oldDocKeyList.Contains(row["DocKey"].ToString())) {	
							forceRefresh = true;
							break;
						}
					}
				}
				else
					forceRefresh = true;

				if (forceRefresh) {
					// Rebuilds from the ticked keys and records them as strings, the same form the
					// Contains test above compares.
					oldDataSource = myReportCommand.GetReportDataSource(docKeys, this.PurchaseOrderReportingCriteria);

					this.oldDocKeyList = new System.Collections.ArrayList();
					foreach (System.Data.DataRow row in selectedDataRows) {
						this.oldDocKeyList.Add(row["DocKey"].ToString());
					}
					// Marks the cache as document style, so the next listing request misses it and
					// rebuilds.
					oldReportType = 0;
				}
				// The ReportInfo names the print and export rights and the PO table whose print
				// count is updated; the two checks run when printing or exporting from the
				// preview.
				ReportInfo myReportInfo = new ReportInfo(Localizer.GetString(PurchaseOrderString.BatchPrintPurchaseOrder), "INV_PURCHASE_PO_DOC_REPORT_PRINT", "INV_PURCHASE_PO_DOC_REPORT_EXPORT", myReportingCriteria.ReadableText);
				myReportInfo.UpdatePrintCountTableName = "PO";
                myReportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(this.CheckBeforePrint);
				myReportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(this.CheckBeforeExport);
				ReportTool.PreviewReport(previewButton1.ReportType, oldDataSource, myDBSetting, e.DefaultReport, false, myReportCommand.GetBasicReportOption(), myReportInfo);
				Cursor.Current = cursor;
			} else if (cbEditReportType.SelectedIndex == 1) {
				//listing style report
				if( !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_LISTING_REPORT_PREVIEW",this))
					return;

				System.Windows.Forms.Cursor cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				bool forceRefresh = false;
				DataRow[] selectedDataRows = myDataTable.Select("ToBeUpdate = TRUE");
				// The listing data also depends on group, sort and show-criteria, so a change to
				// any of them forces a rebuild even when the ticked keys are unchanged.
				if (selectedDataRows.Length == oldDocKeyList.Count && oldGroupBy == this.myReportingCriteria.GroupBy && oldSortBy == this.myReportingCriteria.SortBy && oldReportType == 1 && oldShowCriteria == myReportingCriteria.IsShowCriteria) {
					foreach (System.Data.DataRow row in selectedDataRows) {
						if (!this.oldDocKeyList.Contains(row["DocKey"].ToString())) {	
							forceRefresh = true;
							break;
						}
					}
				}
				else
					forceRefresh = true;
				if (forceRefresh) {
					oldGroupBy = myReportingCriteria.GroupBy;
					oldSortBy = myReportingCriteria.SortBy;
					oldShowCriteria = myReportingCriteria.IsShowCriteria;
					// myAdvancedCriteria is null after a basic search and holds the accepted
					// criteria after an advanced one.
					oldDataSource = myReportCommand.GetDocumentListingReportDataSource(docKeys, this.PurchaseOrderReportingCriteria,myAdvancedCriteria);

					this.oldDocKeyList = new System.Collections.ArrayList();
					foreach (System.Data.DataRow row in selectedDataRows) {
						this.oldDocKeyList.Add(row["DocKey"].ToString());
					}
					oldReportType = 1;
				}
				ReportInfo myReportInfo = new ReportInfo(Localizer.GetString(PurchaseOrderString.PrintPurchaseOrderListing), "INV_PURCHASE_PO_LISTING_REPORT_PRINT", "INV_PURCHASE_PO_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);
				ReportTool.PreviewReport(previewButton1.ReportType, oldDataSource, myDBSetting, e.DefaultReport, false, myReportCommand.GetBasicReportOption(), myReportInfo);
				Cursor.Current = cursor;
			}
		}

        /// <summary>
        /// Returns false at the first ticked row that has been printed before when the user lacks
        /// INV_PURCHASE_PO_PRINTED_PRINT, and true when the option is off or every row passes; it
        /// reads the ticks at the time it runs.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo) {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = True");

                foreach (System.Data.DataRow row in selectedRows) {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "PO", CYDETOR.Data.Convert.ToInt64(row["DocKey"])) > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_PRINT", this,
                        Localizer.GetString(InvoicingStringId.InaccesibleString_Printed, row["DocNo"].ToString())))
                        return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Same walk as CheckBeforePrint, but tests INV_PURCHASE_PO_PRINTED_EXPORT with the export
        /// message.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo) {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = True");

                foreach (System.Data.DataRow row in selectedRows) {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "PO", CYDETOR.Data.Convert.ToInt64(row["DocKey"])) > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_EXPORT", this,
                        Localizer.GetString(InvoicingStringId.InaccesibleString_PrintedExport, row["DocNo"].ToString())))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Mirrors the preview handler with the print rights, sharing the same cache fields, so a
        /// preview followed by a print of the same selection reuses one data source.
        /// </summary>
        private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
			long[] docKeys = GetSelectedDocKeys();

			if( docKeys.Length == 0) {
				AppMessage.ShowMessage(this, Localizer.GetString(PurchaseOrderStringId.ErrorMessage_PODoesNotSelected));
				this.DialogResult = DialogResult.None;
				return;
			}

			if (cbEditReportType.SelectedIndex == 0) {
				//document style report
				if( !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_DOC_REPORT_PRINT", this) )
					return;

                // Validate document printed access right
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = True");

                    foreach (System.Data.DataRow row in selectedRows)
                    {
                        // Same printed-document check as in the preview handler, but against
                        // INV_PURCHASE_PO_PRINTED_PRINT, so no ReportInfo check handler is
                        // attached in this branch.
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "PO", CYDETOR.Data.Convert.ToInt64(row["DocKey"])) > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_PRINT", this,
                            Localizer.GetString(InvoicingStringId.InaccesibleString_Printed, row["DocNo"].ToString())))
                            return;
                    }
                }
					
				System.Windows.Forms.Cursor cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				bool forceRefresh = false;

				DataRow[] selectedDataRows = myDataTable.Select("ToBeUpdate = TRUE");
				// Same cache test as the preview's document branch: same count, document style
				// last, and every ticked key found.
				if (selectedDataRows.Length == oldDocKeyList.Count && oldReportType == 0) {
					foreach (System.Data.DataRow row in selectedDataRows) {
						if (!this.oldDocKeyList.Contains(row["DocKey"].ToString()))	{
							forceRefresh = true;
							break;
						}
					}
				}
				else
					forceRefresh = true;

				if (forceRefresh) {
					oldDataSource = myReportCommand.GetReportDataSource(docKeys, this.PurchaseOrderReportingCriteria);

					this.oldDocKeyList = new System.Collections.ArrayList();
					foreach (System.Data.DataRow row in selectedDataRows) {
						this.oldDocKeyList.Add(row["DocKey"].ToString());
					}
					oldReportType = 0;
				}
				ReportInfo myReportInfo = new ReportInfo(Localizer.GetString(PurchaseOrderString.BatchPrintPurchaseOrder), "INV_PURCHASE_PO_DOC_REPORT_PRINT", "INV_PURCHASE_PO_DOC_REPORT_EXPORT", myReportingCriteria.ReadableText);
				myReportInfo.UpdatePrintCountTableName = "PO";
				// Prints directly with the cached or rebuilt data source; PO is named as the table
				// whose print count is updated.
				ReportTool.PrintReport(printButton1.ReportType, oldDataSource, myDBSetting, e.DefaultReport, myReportCommand.GetBasicReportOption(), myReportInfo);
				Cursor.Current = cursor;
			} else if (cbEditReportType.SelectedIndex == 1) {
				//listing style report
				if( !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_LISTING_REPORT_PRINT", this) )
					return;

				System.Windows.Forms.Cursor cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				bool forceRefresh = false;
				DataRow[] selectedDataRows = myDataTable.Select("ToBeUpdate = TRUE");
				// Same listing cache test as the preview, including the group, sort and
				// show-criteria comparison.
				if (selectedDataRows.Length == oldDocKeyList.Count && oldGroupBy == this.myReportingCriteria.GroupBy && oldSortBy == this.myReportingCriteria.SortBy && oldReportType == 1 && oldShowCriteria == myReportingCriteria.IsShowCriteria) {
					foreach (System.Data.DataRow row in selectedDataRows) {
						if (!this.oldDocKeyList.Contains(row["DocKey"].ToString())) {
							forceRefresh = true;
							break;
						}
					}
				} else
					forceRefresh = true;

				if (forceRefresh) {
					oldGroupBy = myReportingCriteria.GroupBy;
					oldSortBy = myReportingCriteria.SortBy;
					oldShowCriteria = myReportingCriteria.IsShowCriteria;
					oldDataSource = myReportCommand.GetDocumentListingReportDataSource(docKeys, this.PurchaseOrderReportingCriteria,myAdvancedCriteria);

					this.oldDocKeyList = new System.Collections.ArrayList();
					foreach (System.Data.DataRow row in selectedDataRows) {
						this.oldDocKeyList.Add(row["DocKey"].ToString());
					}
					oldReportType = 1;
				}
				ReportInfo myReportInfo = new ReportInfo(Localizer.GetString(PurchaseOrderString.PrintPurchaseOrderListing), "INV_PURCHASE_PO_LISTING_REPORT_PRINT", "INV_PURCHASE_PO_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);
				ReportTool.PrintReport(printButton1.ReportType, oldDataSource, myDBSetting, e.DefaultReport, myReportCommand.GetBasicReportOption(), myReportInfo);
				Cursor.Current = cursor;
			}
        }

		private void barBtnDesignDocumentStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Opens the report designer for the document style report name used by the print
			// buttons.
			ReportTool.DesignReport("Purchase Order Document", myDBSetting);
		}
		
		private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Opens the report designer for the listing style report name used by the print
			// buttons.
			ReportTool.DesignReport("Purchase Order Listing", myDBSetting);
		}
		#endregion

		#region Module Feature Manipulation
		/// <summary>
		/// Shows the currency and location filters only when their modules are on and moves the
		/// controls below them to close or open the gaps, for the four combinations of the two
		/// module flags.
		/// </summary>
		private void SetModuleFeature() {
			
			ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
			int left, top;
			// Positions are given in 96-based units and scaled by AutoScaleDimensions divided by
			// 96; at a width of 120 the factor is 1.25, so x = 132 becomes Math.Round(165) = 165
			// and x = 8 becomes 10.
			if (!moduleController.MultiCurrency.Enable && !moduleController.MultiLocationStock.Enable) {
				lblCurrency.Visible = false;
				ucCurrencySelector1.Visible = false;
				lblPurchaseLocation.Visible = false;
				ucLocationSelector1.Visible = false;
				
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 8));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 132));
				lblArea.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 132));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 130));
				ucAreaSelector1.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 8));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 154));
				lblCancelled.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 132));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 152));
				cbCancelledStatus.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 382));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 152));
				simpleButtonAdvanceSearch.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 506));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 180));
				groupBox_SearchCriteria.Size = new System.Drawing.Size(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 792));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 220));
				panelCriteria.Size = new System.Drawing.Size(left, top);
			} else if (moduleController.MultiCurrency.Enable && moduleController.MultiLocationStock.Enable) {
				//using default setting including multi-currency and multi-location
				lblCurrency.Visible = true;
				ucCurrencySelector1.Visible = true;
				lblPurchaseLocation.Visible = true;
				ucLocationSelector1.Visible = true;
				
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 8));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 132));
				lblCurrency.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 132));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 130));
				ucCurrencySelector1.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 8));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 154));
				lblArea.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 132));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 152));
				ucAreaSelector1.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 8));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 176));
				lblPurchaseLocation.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 132));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 174));
				ucLocationSelector1.Location = new System.Drawing.Point(left, top);
				
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 8));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 200));
				lblCancelled.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 132));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 198));
				cbCancelledStatus.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 382));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 196));
				simpleButtonAdvanceSearch.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 506));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 224));
				groupBox_SearchCriteria.Size = new System.Drawing.Size(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 792));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 266));
				panelCriteria.Size = new System.Drawing.Size(left, top);
			} else if (moduleController.MultiCurrency.Enable && !moduleController.MultiLocationStock.Enable) {
				lblCurrency.Visible = true;
				ucCurrencySelector1.Visible = true;
				lblPurchaseLocation.Visible = false;
				ucLocationSelector1.Visible = false;
				
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 8));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 132));
				lblCurrency.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 132));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 130));
				ucCurrencySelector1.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 8));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 154));
				lblArea.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 132));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 152));
				ucAreaSelector1.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 8));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 176));
				lblCancelled.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 132));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 174));
				cbCancelledStatus.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 382));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 172));
				simpleButtonAdvanceSearch.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 506));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 200));
				groupBox_SearchCriteria.Size = new System.Drawing.Size(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 792));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 240));
				panelCriteria.Size = new System.Drawing.Size(left, top);
			} else if (!moduleController.MultiCurrency.Enable && moduleController.MultiLocationStock.Enable) {
				lblCurrency.Visible = false;
				ucCurrencySelector1.Visible = false;
				lblPurchaseLocation.Visible = true;
				ucLocationSelector1.Visible = true;

				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 8));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 132));
				lblArea.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 132));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 130));
				ucAreaSelector1.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 8));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 154));
				lblPurchaseLocation.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 132));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 152));
				ucLocationSelector1.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 8));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 176));
				lblCancelled.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 132));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 174));
				cbCancelledStatus.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 382));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 172));
				simpleButtonAdvanceSearch.Location = new System.Drawing.Point(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 506));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 200));
				groupBox_SearchCriteria.Size = new System.Drawing.Size(left, top);
				left = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Width / 96 * 792));
				top = CYDETOR.Data.Convert.ToInt32(System.Math.Round(base.AutoScaleDimensions.Height / 96 * 240));
				panelCriteria.Size = new System.Drawing.Size(left, top);
			}
		}

		/// <summary>
		/// BeginInvoke runs SetModuleFeature later on the form's own thread, whichever thread
		/// raised the module change.
		/// </summary>
		private void InvokeModuleFeature(ModuleController controller) {
			this.BeginInvoke(new MethodInvoker(SetModuleFeature));
		}
		#endregion

        #region Dispose Resource
        protected override void Dispose(bool disposing) {
			// Runs before the disposing test, so the criteria are saved on every Dispose call, in
			// addition to the save in the Closing handler.
			SaveCriteria();
            if( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Generated code
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector ucCreditorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCDateSelector ucDateSelector1;
        private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
        private CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector1;
        private CYDETOR.TelroNex.FilterUI.UCPurchaseOrderSelector ucPurchaseOrderSelector1;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignDocumentStyleReport;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraEditors.CheckEdit chkEditShowCriteria;
        private DevExpress.XtraEditors.ComboBoxEdit cbCancelledStatus;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditGroupBy;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditReportType;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditSortBy;
        private DevExpress.XtraEditors.GroupControl gbReportOption;
        private DevExpress.XtraEditors.GroupControl groupBox_SearchCriteria;
        private DevExpress.XtraEditors.MemoEdit memoEdit_Criteria;
        private DevExpress.XtraEditors.PanelControl panel_Center;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPage1;
        private DevExpress.XtraTab.XtraTabPage tabPage2;
        /// <summary>
        /// The grid's tick column is bound to ToBeUpdate in InitializeComponent, the column the
        /// searches add and the selection code reads.
        /// </summary>
        private PurchaseOrderGrid purchaseOrderGrid1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblArea;
        private System.Windows.Forms.Label lblCancelled;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblPurchaseLocation;

        /// <summary>
        /// Creates the controls, applies the localised resources, and wires the event handlers; it
        /// also sets KeyPreview for the function keys, sets the cancel button that closes the form,
        /// and sets AutoScaleMode to Dpi, whose AutoScaleDimensions SetModuleFeature scales by.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPurchaseOrderPrintListing));
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbReportOption = new DevExpress.XtraEditors.GroupControl();
            this.cbEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.chkEditShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.cbEditReportType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox_SearchCriteria = new DevExpress.XtraEditors.GroupControl();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.lblPurchaseLocation = new System.Windows.Forms.Label();
            this.ucPurchaseOrderSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseOrderSelector();
            this.ucPurchaseAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector();
            this.ucCreditorSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            this.ucCreditorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector();
            this.lblArea = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.label6 = new System.Windows.Forms.Label();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
            this.label11 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ucDateSelector1 = new CYDETOR.TelroNex.FilterUI.UCDateSelector();
            this.cbCancelledStatus = new DevExpress.XtraEditors.ComboBoxEdit();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.panel_Center = new DevExpress.XtraEditors.PanelControl();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.purchaseOrderGrid1 = new CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder.PurchaseOrderGrid();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.tabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit_Criteria = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignDocumentStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).BeginInit();
            this.gbReportOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditReportType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox_SearchCriteria)).BeginInit();
            this.groupBox_SearchCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel_Center)).BeginInit();
            this.panel_Center.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // panelCriteria
            // 
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.gbReportOption);
            this.panelCriteria.Controls.Add(this.cbEditReportType);
            this.panelCriteria.Controls.Add(this.label9);
            this.panelCriteria.Controls.Add(this.groupBox_SearchCriteria);
            this.panelCriteria.Name = "panelCriteria";
            // 
            // gbReportOption
            // 
            resources.ApplyResources(this.gbReportOption, "gbReportOption");
            this.gbReportOption.Controls.Add(this.cbEditGroupBy);
            this.gbReportOption.Controls.Add(this.cbEditSortBy);
            this.gbReportOption.Controls.Add(this.label7);
            this.gbReportOption.Controls.Add(this.label8);
            this.gbReportOption.Controls.Add(this.chkEditShowCriteria);
            this.gbReportOption.Name = "gbReportOption";
            // 
            // cbEditGroupBy
            // 
            resources.ApplyResources(this.cbEditGroupBy, "cbEditGroupBy");
            this.cbEditGroupBy.Name = "cbEditGroupBy";
            this.cbEditGroupBy.Properties.AccessibleDescription = resources.GetString("cbEditGroupBy.Properties.AccessibleDescription");
            this.cbEditGroupBy.Properties.AccessibleName = resources.GetString("cbEditGroupBy.Properties.AccessibleName");
            this.cbEditGroupBy.Properties.AutoHeight = ((bool)(resources.GetObject("cbEditGroupBy.Properties.AutoHeight")));
            this.cbEditGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditGroupBy.Properties.Buttons"))))}
);
            this.cbEditGroupBy.Properties.DropDownRows = 10;
            this.cbEditGroupBy.Properties.NullValuePrompt = resources.GetString("cbEditGroupBy.Properties.NullValuePrompt");
            this.cbEditGroupBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbEditGroupBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cbEditGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditGroupBy.SelectedIndexChanged += new System.EventHandler(this.cbEditGroupBy_SelectedIndexChanged);
            // 
            // cbEditSortBy
            // 
            resources.ApplyResources(this.cbEditSortBy, "cbEditSortBy");
            this.cbEditSortBy.Name = "cbEditSortBy";
            this.cbEditSortBy.Properties.AccessibleDescription = resources.GetString("cbEditSortBy.Properties.AccessibleDescription");
            this.cbEditSortBy.Properties.AccessibleName = resources.GetString("cbEditSortBy.Properties.AccessibleName");
            this.cbEditSortBy.Properties.AutoHeight = ((bool)(resources.GetObject("cbEditSortBy.Properties.AutoHeight")));
            this.cbEditSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditSortBy.Properties.Buttons"))))}
);
            this.cbEditSortBy.Properties.NullValuePrompt = resources.GetString("cbEditSortBy.Properties.NullValuePrompt");
            this.cbEditSortBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbEditSortBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cbEditSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditSortBy.SelectedIndexChanged += new System.EventHandler(this.cbEditSortBy_SelectedIndexChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Name = "label8";
            // 
            // chkEditShowCriteria
            // 
            resources.ApplyResources(this.chkEditShowCriteria, "chkEditShowCriteria");
            this.chkEditShowCriteria.Name = "chkEditShowCriteria";
            this.chkEditShowCriteria.Properties.AccessibleDescription = resources.GetString("chkEditShowCriteria.Properties.AccessibleDescription");
            this.chkEditShowCriteria.Properties.AccessibleName = resources.GetString("chkEditShowCriteria.Properties.AccessibleName");
            this.chkEditShowCriteria.Properties.AutoHeight = ((bool)(resources.GetObject("chkEditShowCriteria.Properties.AutoHeight")));
            this.chkEditShowCriteria.Properties.Caption = resources.GetString("chkEditShowCriteria.Properties.Caption");
            this.chkEditShowCriteria.Properties.DisplayValueChecked = resources.GetString("chkEditShowCriteria.Properties.DisplayValueChecked");
            this.chkEditShowCriteria.Properties.DisplayValueGrayed = resources.GetString("chkEditShowCriteria.Properties.DisplayValueGrayed");
            this.chkEditShowCriteria.Properties.DisplayValueUnchecked = resources.GetString("chkEditShowCriteria.Properties.DisplayValueUnchecked");
            this.chkEditShowCriteria.CheckedChanged += new System.EventHandler(this.chkEditShowCriteria_CheckedChanged);
            // 
            // cbEditReportType
            // 
            resources.ApplyResources(this.cbEditReportType, "cbEditReportType");
            this.cbEditReportType.Name = "cbEditReportType";
            this.cbEditReportType.Properties.AccessibleDescription = resources.GetString("cbEditReportType.Properties.AccessibleDescription");
            this.cbEditReportType.Properties.AccessibleName = resources.GetString("cbEditReportType.Properties.AccessibleName");
            this.cbEditReportType.Properties.AutoHeight = ((bool)(resources.GetObject("cbEditReportType.Properties.AutoHeight")));
            this.cbEditReportType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditReportType.Properties.Buttons"))))}
);
            this.cbEditReportType.Properties.NullValuePrompt = resources.GetString("cbEditReportType.Properties.NullValuePrompt");
            this.cbEditReportType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbEditReportType.Properties.NullValuePromptShowForEmptyValue")));
            this.cbEditReportType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditReportType.SelectedIndexChanged += new System.EventHandler(this.cbEditReportType_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Name = "label9";
            // 
            // groupBox_SearchCriteria
            // 
            resources.ApplyResources(this.groupBox_SearchCriteria, "groupBox_SearchCriteria");
            this.groupBox_SearchCriteria.Controls.Add(this.ucLocationSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.lblPurchaseLocation);
            this.groupBox_SearchCriteria.Controls.Add(this.ucPurchaseOrderSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.ucPurchaseAgentSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.ucCreditorSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.ucCreditorTypeSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.lblArea);
            this.groupBox_SearchCriteria.Controls.Add(this.ucAreaSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.lblCancelled);
            this.groupBox_SearchCriteria.Controls.Add(this.ucCurrencySelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.label6);
            this.groupBox_SearchCriteria.Controls.Add(this.lblCurrency);
            this.groupBox_SearchCriteria.Controls.Add(this.label5);
            this.groupBox_SearchCriteria.Controls.Add(this.label1);
            this.groupBox_SearchCriteria.Controls.Add(this.simpleButtonAdvanceSearch);
            this.groupBox_SearchCriteria.Controls.Add(this.label11);
            this.groupBox_SearchCriteria.Controls.Add(this.label3);
            this.groupBox_SearchCriteria.Controls.Add(this.ucDateSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.cbCancelledStatus);
            this.groupBox_SearchCriteria.Name = "groupBox_SearchCriteria";
            // 
            // ucLocationSelector1
            // 
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.AllLocation;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // lblPurchaseLocation
            // 
            resources.ApplyResources(this.lblPurchaseLocation, "lblPurchaseLocation");
            this.lblPurchaseLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblPurchaseLocation.Name = "lblPurchaseLocation";
            // 
            // ucPurchaseOrderSelector1
            // 
            resources.ApplyResources(this.ucPurchaseOrderSelector1, "ucPurchaseOrderSelector1");
            this.ucPurchaseOrderSelector1.Name = "ucPurchaseOrderSelector1";
            // 
            // ucPurchaseAgentSelector1
            // 
            resources.ApplyResources(this.ucPurchaseAgentSelector1, "ucPurchaseAgentSelector1");
            this.ucPurchaseAgentSelector1.Name = "ucPurchaseAgentSelector1";
            // 
            // ucCreditorSelector1
            // 
            resources.ApplyResources(this.ucCreditorSelector1, "ucCreditorSelector1");
            this.ucCreditorSelector1.Name = "ucCreditorSelector1";
            // 
            // ucCreditorTypeSelector1
            // 
            resources.ApplyResources(this.ucCreditorTypeSelector1, "ucCreditorTypeSelector1");
            this.ucCreditorTypeSelector1.Name = "ucCreditorTypeSelector1";
            // 
            // lblArea
            // 
            resources.ApplyResources(this.lblArea, "lblArea");
            this.lblArea.BackColor = System.Drawing.Color.Transparent;
            this.lblArea.Name = "lblArea";
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // lblCancelled
            // 
            resources.ApplyResources(this.lblCancelled, "lblCancelled");
            this.lblCancelled.BackColor = System.Drawing.Color.Transparent;
            this.lblCancelled.Name = "lblCancelled";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Name = "label6";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrency.Name = "lblCurrency";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // simpleButtonAdvanceSearch
            // 
            resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
            this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
            this.simpleButtonAdvanceSearch.Click += new System.EventHandler(this.simpleButtonAdvanceSearch_Click);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Name = "label11";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // ucDateSelector1
            // 
            resources.ApplyResources(this.ucDateSelector1, "ucDateSelector1");
            this.ucDateSelector1.Name = "ucDateSelector1";
            // 
            // cbCancelledStatus
            // 
            resources.ApplyResources(this.cbCancelledStatus, "cbCancelledStatus");
            this.cbCancelledStatus.Name = "cbCancelledStatus";
            this.cbCancelledStatus.Properties.AccessibleDescription = resources.GetString("cbCancelledStatus.Properties.AccessibleDescription");
            this.cbCancelledStatus.Properties.AccessibleName = resources.GetString("cbCancelledStatus.Properties.AccessibleName");
            this.cbCancelledStatus.Properties.AutoHeight = ((bool)(resources.GetObject("cbCancelledStatus.Properties.AutoHeight")));
            this.cbCancelledStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledStatus.Properties.Buttons"))))}
);
            this.cbCancelledStatus.Properties.NullValuePrompt = resources.GetString("cbCancelledStatus.Properties.NullValuePrompt");
            this.cbCancelledStatus.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbCancelledStatus.Properties.NullValuePromptShowForEmptyValue")));
            this.cbCancelledStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbCancelledStatus.SelectedIndexChanged += new System.EventHandler(this.cbCancelledStatus_SelectedIndexChanged);
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // panel_Center
            // 
            resources.ApplyResources(this.panel_Center, "panel_Center");
            this.panel_Center.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel_Center.Controls.Add(this.tabControl1);
            this.panel_Center.Name = "panel_Center";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPage1;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPage1,
            this.tabPage2});
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.purchaseOrderGrid1);
            this.tabPage1.Controls.Add(this.ucSearchResult1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            // 
            // purchaseOrderGrid1
            // 
            resources.ApplyResources(this.purchaseOrderGrid1, "purchaseOrderGrid1");
            this.purchaseOrderGrid1.Name = "purchaseOrderGrid1";
            this.purchaseOrderGrid1.ShowTickColumn = true;
            this.purchaseOrderGrid1.ShowTransferColumnsInCustomizationForm = false;
            this.purchaseOrderGrid1.TickColumnFieldName = "ToBeUpdate";
            this.purchaseOrderGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.purchaseOrderGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.purchaseOrderGrid1_DrawGroupPanelEvent);
            // 
            // ucSearchResult1
            // 
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucSearchResult1.Appearance.Image")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.memoEdit_Criteria);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            // 
            // memoEdit_Criteria
            // 
            resources.ApplyResources(this.memoEdit_Criteria, "memoEdit_Criteria");
            this.memoEdit_Criteria.Name = "memoEdit_Criteria";
            this.memoEdit_Criteria.Properties.AccessibleDescription = resources.GetString("memoEdit_Criteria.Properties.AccessibleDescription");
            this.memoEdit_Criteria.Properties.AccessibleName = resources.GetString("memoEdit_Criteria.Properties.AccessibleName");
            this.memoEdit_Criteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.Font")));
            this.memoEdit_Criteria.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.GradientMode")));
            this.memoEdit_Criteria.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.Image")));
            this.memoEdit_Criteria.Properties.Appearance.Options.UseFont = true;
            this.memoEdit_Criteria.Properties.NullValuePrompt = resources.GetString("memoEdit_Criteria.Properties.NullValuePrompt");
            this.memoEdit_Criteria.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoEdit_Criteria.Properties.NullValuePromptShowForEmptyValue")));
            this.memoEdit_Criteria.Properties.ReadOnly = true;
            this.memoEdit_Criteria.UseOptimizedRendering = true;
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.printButton1);
            this.panelControl1.Controls.Add(this.previewButton1);
            this.panelControl1.Controls.Add(this.sbtnToggleOptions);
            this.panelControl1.Controls.Add(this.sbtnInquiry);
            this.panelControl1.Controls.Add(this.simpleButtonCancel);
            this.panelControl1.Name = "panelControl1";
            // 
            // printButton1
            // 
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
            // 
            // previewButton1
            // 
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignDocumentStyleReport,
            this.barBtnDesignListingStyleReport});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignDocumentStyleReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignDocumentStyleReport
            // 
            resources.ApplyResources(this.barBtnDesignDocumentStyleReport, "barBtnDesignDocumentStyleReport");
            this.barBtnDesignDocumentStyleReport.Id = 1;
            this.barBtnDesignDocumentStyleReport.Name = "barBtnDesignDocumentStyleReport";
            this.barBtnDesignDocumentStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignDocumentStyleReport_ItemClick);
            // 
            // barBtnDesignListingStyleReport
            // 
            resources.ApplyResources(this.barBtnDesignListingStyleReport, "barBtnDesignListingStyleReport");
            this.barBtnDesignListingStyleReport.Id = 2;
            this.barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
            this.barBtnDesignListingStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignListingStyleReport_ItemClick);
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
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "Purchase_Order.htm#pur006";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormPurchaseOrderPrintListing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.simpleButtonCancel;
            this.Controls.Add(this.panel_Center);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormPurchaseOrderPrintListing";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPOList_Closing);
            this.Load += new System.EventHandler(this.FormPOPrintSearch_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormPOPrintSearch_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            this.panelCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).EndInit();
            this.gbReportOption.ResumeLayout(false);
            this.gbReportOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditReportType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox_SearchCriteria)).EndInit();
            this.groupBox_SearchCriteria.ResumeLayout(false);
            this.groupBox_SearchCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel_Center)).EndInit();
            this.panel_Center.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion
    }
}
