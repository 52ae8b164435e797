/*
 * Shows a returned-cheque listing window. The user picks a date range, a cancelled-document option
 * and a sort order, the rows are queried through a ReturnedChequeListingFormHelper and shown in a
 * grid, and the same result can be previewed, printed or used to design a report. Screen values
 * are copied into the helper's Criteria before each inquiry, preview or print, so the query and
 * the report read the helper rather than the controls. Script hooks OnFormInitialize and
 * OnFormInquiry receive argument objects that expose the helper, panels, grid and database
 * setting. Load adds a module-controller listener that Dispose removes, and closing the form saves
 * the helper's settings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using CYDETOR.TelroNex.Report;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;



namespace CYDETOR.TelroNex.GL.ReturnedChequeListing
{
	[SingleInstanceThreadForm]
	public class FormReturnedChequeListing : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Exposes selected internals of the form to scripts. Each property reads the form's field
        /// at the moment it is called, so a script sees the current helper and controls, not a copy
        /// taken when the arguments were built.
        /// </summary>
        public class FormEventArgs
        {
            private FormReturnedChequeListing myForm;

            public FormEventArgs(FormReturnedChequeListing form)
            {
                myForm = form;
            }

            /// <summary>
            /// Returns the form's helper. Once FormClosed has set that field to null, this returns
            /// null.
            /// </summary>
            public ReturnedChequeListingFormHelper Command
            {               
                get
                {
                    return myForm.myFormHelper;
                }
            }
                       

            /// <summary>
            /// Script-facing names map to the form's own controls: PanelButtons is panelBottom,
            /// TabControl is xtraTabControl1 and GridControl is gctrReport.
            /// </summary>
            public PanelControl PanelCriteria { get { return myForm.panelCriteria; } }
            public PanelControl PanelButtons { get { return myForm.panelBottom; } }            
            public DevExpress.XtraTab.XtraTabControl TabControl { get { return myForm.xtraTabControl1; } }            
            public GridControl GridControl { get { return myForm.gctrReport; } }
            public FormReturnedChequeListing Form { get { return myForm; } }            
            public DBSetting DBSetting { get { return myForm.myDBSetting; } } 
        }

        /// <summary>
        /// Passed to the OnFormInitialize script method from the Load handler. It adds nothing to
        /// the base arguments.
        /// </summary>
        public class FormInitializeEventArgs : FormReturnedChequeListing.FormEventArgs
        {
            public FormInitializeEventArgs(FormReturnedChequeListing form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to OnFormInquiry after each completed inquiry. It carries the same table that was
        /// just bound to the grid.
        /// </summary>
        public class FormInquiryEventArgs : FormReturnedChequeListing.FormEventArgs
        {
            private DataTable myResultTable;

            public FormInquiryEventArgs(FormReturnedChequeListing form, DataTable resultTable)
                : base(form)
            {
                myResultTable = resultTable;
            }

            public DataTable ResultTable
            {
                get
                {
                    return myResultTable;
                }
            }
        }
		//------------------------Standard Code------------------------------
		private DBSetting myDBSetting;

        /// <summary>
        /// Holds Criteria, the result table, report options and saved settings. It is created in
        /// the constructor and set to null when the form closes.
        /// </summary>
        private ReturnedChequeListingFormHelper myFormHelper;
       
        /// <summary>
        /// Records which mouse button was pressed, so a double-click drills down only after a
        /// left-button press.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;
		/// <summary>
		/// Kept in a field so Dispose can remove the same delegate instance that Load registered.
		/// </summary>
		private ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// Aliases of dateEditFrom and dateEditTo, assigned in InitializeUserControls. The range
        /// checks in the inquiry read the dates through these.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit myFromDateEdit;
        private DevExpress.XtraEditors.DateEdit myToDateEdit;

        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;		
		protected UserAuthentication myUserAuthentication;

        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barbtnViewSourceDocument;
        private DevExpress.XtraBars.BarButtonItem barReportOptions;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.PopupMenu popupMenuReport;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.ComboBoxEdit cbCancelledOption;
        private DevExpress.XtraEditors.ComboBoxEdit cbSortBy;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.GroupControl gbReport;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraGrid.Columns.GridColumn colBankCharge;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDealWith;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentBy;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentMethod;
        private DevExpress.XtraGrid.Columns.GridColumn colRCHQDate;
        private DevExpress.XtraGrid.Columns.GridColumn colToBankRate;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;

		/// <summary>
		/// Controls must exist before anything else touches them, so InitializeComponent runs
		/// first. The combo boxes are filled before InitializeSettings sets their SelectedIndex
		/// from the helper's Criteria.
		/// </summary>
		public FormReturnedChequeListing(DBSetting dbSetting)
		{			
			InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            //
            // build up script object
            //
            myScriptObject = Scripting.ScriptManager.CreateObject(dbSetting, "ReturnedChequeListingReport");


            // Each list is cleared and refilled from an enum, so item position i stands for enum
            // value i. The casts between SelectedIndex and the enum types in InitializeSettings
            // and sbtnInquiry_Click depend on this order.
            cbCancelledOption.Properties.Items.Clear();
            cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SearchFilter.CancelledDocumentOption)));
            cbSortBy.Properties.Items.Clear();
            cbSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SortByOption)));

            // The helper is created from this field rather than the parameter, so the assignment
            // has to come before ReturnedChequeListingFormHelper.Create.
            this.myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            //
            // create form helper            
            myFormHelper = ReturnedChequeListingFormHelper.Create(this.myDBSetting);
            
            previewButton1.ReportType = "Returned Cheque Listing";
            previewButton1.SetDBSetting(this.myDBSetting);
            printButton1.ReportType = "Returned Cheque Listing";
            printButton1.SetDBSetting(this.myDBSetting);

            // The range defaults to the first day of the current month through today, with no time
            // part.
            DateTime dtNow = DateTime.Today;
            DateTime dtFirstDayOfThisMonth = new DateTime(dtNow.Year, dtNow.Month, 1);            
            dateEditFrom.DateTime = dtFirstDayOfThisMonth;
            dateEditTo.DateTime = dtNow;

            // Order matters here. InitializeUserControls sets up the date aliases.
            // InitializeSettings then copies the default dates into Criteria, replacing any dates
            // the helper held, while show-criteria, cancelled option and sort order flow the other
            // way, from the helper into the controls.
            InitializeUserControls();
			InitializeSettings();
			InitializeFormControl();	
            
            
			// Design Report stays disabled until the first inquiry enables it. Its visibility is
			// controlled separately by RefreshDesignReport.
			barBtnDesignReport.Enabled = false;
            //
            // customize grid layout
            //
            new CustomizeGridLayout(myDBSetting, this.Name, gridView1);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gridView1);

			//
			// enable right mouse down on grid control as same as clicking on mouse down
			//
			myMouseDownHelper = new MouseDownHelper();
			// The helper watches gridView1's mouse presses, and right-clicking a row also selects
			// it, so the context menu acts on the row under the cursor.
			myMouseDownHelper.Init(gridView1);
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gridView1);

			// Sets the Design Report visibility now, and the listener on the following line calls
			// it again whenever access rights change.
			RefreshDesignReport();
					
			//
			// listen access right change event
			//
			myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);

			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Returned_Cheque_Listing_Report.htm");
			
			// Records that the window was opened by the current login user.
			Activity.Log(myDBSetting, "", 0, 0, 
				Localizer.GetString(ReturnedChequeListingStringId.OpenedReturnedChequeListingWindow, myUserAuthentication.LoginUserID),
                "");
		}


        /// <summary>
        /// Points the date aliases at the two date editors and shows the helper's saved
        /// show-criteria flag.
        /// </summary>
        private void InitializeUserControls()
        {
            myFromDateEdit = dateEditFrom;
            myToDateEdit = dateEditTo;

            chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
        }

        /// <summary>
        /// Copies the two control dates into Criteria, cut to the day. Show-criteria, cancelled
        /// option and sort order are copied the other way, from Criteria into the controls.
        /// </summary>
        private void InitializeSettings()
        {
            //
            // setup criteria
            myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
            chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
            cbCancelledOption.SelectedIndex = (int)myFormHelper.Criteria.IsPrintCancelled;
            cbSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
        }

        /// <summary>
        /// Registers display formats by field name: the two date fields as dates, the payment
        /// amount and bank charge as currency, and both rates as currency rates. InitControls then
        /// applies them to the form's controls.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);

            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("RCHQDate", "Date");
             formControlUtil.AddField("PaymentAmt", "Currency");
            formControlUtil.AddField("BankCharge", "Currency");
            formControlUtil.AddField("ToBankRate", "CurrencyRate");
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            

            formControlUtil.InitControls(this);
        }
      

		/// <summary>
		/// Also reached through PerformClick, from F9 and from preview or print when the grid has
		/// no data yet. The steps are: validate the range, copy the screen into Criteria, query,
		/// bind the result, set the sort, log the inquiry, then run the script.
		/// </summary>
		private void sbtnInquiry_Click(object sender, EventArgs e)
		{		
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			//
			// check whether date is in data range
			//
            DateTime dataStartDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
			
            // A From date before the fiscal data start date is moved up to that start date and the
            // inquiry stops. The user has to run it again to query with the corrected date.
            if (myFromDateEdit.DateTime < dataStartDate)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ReturnedChequeListingStringId.ErrorMessage_DataRangeIncorrect_MustEqualOrLarger, dataStartDate.ToLongDateString()));
				myFromDateEdit.DateTime = dataStartDate;
				myFromDateEdit.Focus();
				return;
			}

			// Equal From and To values pass this check, so a one-day range is allowed.
			if (myFromDateEdit.DateTime > myToDateEdit.DateTime)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ReturnedChequeListingStringId.ErrorMessage_DataRangeIncorrect_MustLarger));
				myFromDateEdit.Focus();
				return;
			}

            DateTime fromDate = myFromDateEdit.DateTime;
            DateTime toDate = myToDateEdit.DateTime;
			

            //
            // prepare criteria from screen
            //
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            // Criteria stores dates with the time part removed, which is what the readable
            // criteria text and the report see.
            myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
            myFormHelper.Criteria.SortBy = (SortByOption)cbSortBy.SelectedIndex;
            myFormHelper.Criteria.IsPrintCancelled = (SearchFilter.CancelledDocumentOption)cbCancelledOption.SelectedIndex;
			//
			// inquiry data and show in datagrid
			//
            myFormHelper.ReportOptions();

            // Inquire is given the editors' raw DateTime values. The rows it produces are then
            // read from dtblReturnedChequeListing.
            myFormHelper.Inquire(dateEditFrom.DateTime, dateEditTo.DateTime);

            this.gctrReport.DataSource = myFormHelper.dtblReturnedChequeListing;
                
			// The views are built for the new data source before the "MasterDetailRelation" level
			// is mapped to gridView1. Views created for that level count as a view other than
			// gridView1 in the popup-menu check.
			gctrReport.ForceInitialize();
			gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gridView1);
				
            // The options toggle and Design Report are enabled only after the first inquiry has
            // run.
            sbtnToggleOptions.Enabled = true;
								
			barBtnDesignReport.Enabled = true;


            // Mirrors the sort combo onto the grid: index 0 sorts by DocNo ascending and index 1
            // sorts by DocDate ascending. Any other index leaves the current column sort
            // unchanged.
            if (cbSortBy.SelectedIndex == 0)
            {
                gridView1.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                gridView1.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else if (cbSortBy.SelectedIndex == 1)
            {
                gridView1.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                gridView1.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }

            // The readable criteria lines are shown on the second tab.
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
				
			Activity.Log(myDBSetting, "", 0, 0, 
				Localizer.GetString(ReturnedChequeListingStringId.InquiredReturnedChequeListing, myUserAuthentication.LoginUserID), 
				myFormHelper.Criteria.ReadableText);				

			// The cursor is restored before the script runs, so time spent in the script does not
			// show the wait cursor.
			Cursor.Current = oldCursor;
			
			//
            // call script - on form inquiry event
            //
            FormInquiryEventArgs xForm = new FormInquiryEventArgs(this, myFormHelper.dtblReturnedChequeListing);

            myScriptObject.RunMethod("OnFormInquiry",
                new Type[] { xForm.GetType() },
                new Object[] { xForm });
		}

		
        /// <summary>
        /// When no data has been bound yet, an inquiry runs first. If that inquiry stops on a date
        /// error, DataSource stays null.
        /// </summary>
        private void previewButton1_Preview(object sender, PrintEventArgs e)
        {
			if (gctrReport.DataSource == null)
			{
				sbtnInquiry.PerformClick();
			}  
          
			
			// Without the preview right the handler returns here, before any criteria or cursor
			// change.
			if (!myUserAuthentication.AccessRight.IsAccessible("GL_REPORT_RCHQ_PREVIEW", this))
				return;

            //
            // prepare criteria from screen
            //
            myFormHelper.Criteria.SortBy = (SortByOption)cbSortBy.SelectedIndex;
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;

			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
		
			try
			{
                string lReportTitle = Localizer.GetString(RetChequeListStringId.ReturnedChequeListReport);
				
				// Carries the localized title, the print and export access codes, and the criteria
				// text for the report.
				ReportInfo reportInfo = new ReportInfo(lReportTitle,
					"GL_REPORT_RCHQ_PRINT",
					"GL_REPORT_RCHQ_EXPORT", myFormHelper.Criteria.ReadableText);

                // Builds the report from the helper's designer data source, using the layout the
                // button passes in e.DefaultReport and the helper's report options.
                ReportTool.PreviewReport("Returned Cheque Listing", myFormHelper.GetReportDesignerDataSource(), this.myDBSetting,
                    e.DefaultReport, false, myFormHelper.ReportOption, reportInfo);
				
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}

		
        /// <summary>
        /// Follows the same steps as preview but checks the print right and prints instead of
        /// previewing.
        /// </summary>
        private void printButton1_Print(object sender, PrintEventArgs e)
        {

			if (gctrReport.DataSource == null)
			{
				sbtnInquiry.PerformClick();
			}
			
			if (!myUserAuthentication.AccessRight.IsAccessible("GL_REPORT_RCHQ_PRINT", this))
				return;

            //
            // prepare criteria from screen
            //
            myFormHelper.Criteria.SortBy = (SortByOption)cbSortBy.SelectedIndex;
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;

			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
                string lReportTitle = Localizer.GetString(RetChequeListStringId.ReturnedChequeListReport);
					
				ReportInfo reportInfo = new ReportInfo(lReportTitle,
					"GL_REPORT_RCHQ_PRINT",
					"GL_REPORT_RCHQ_EXPORT", myFormHelper.Criteria.ReadableText);
			
				ReportTool.PrintReport("Returned Cheque Listing", myFormHelper.GetReportDesignerDataSource(), myDBSetting, 
                    e.DefaultReport, myFormHelper.ReportOption, reportInfo);
			}
			finally
			{
				Cursor.Current = oldCursor;
			}		
		}

		private void sbtnToggleOptions_Click(object sender, EventArgs e)
		{
			// The button caption is switched to the opposite action, so it always names what the
			// next click will do.
			panelCriteria.Visible = !panelCriteria.Visible;

			if (panelCriteria.Visible)
			{
				sbtnToggleOptions.Text = Localizer.GetString(ReturnedChequeListingStringId.Code_HideOptions);
			}
			else
			{
				sbtnToggleOptions.Text = Localizer.GetString(ReturnedChequeListingStringId.Code_ShowOptions);
			}
		}

		private void sbtnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// F9 runs the inquiry, F8 previews, F7 prints and F6 toggles the options. Each key acts
		/// only when its button is enabled, and the form sees these keys first because KeyPreview
		/// is set to true.
		/// </summary>
		private void FormReturnedChequeListing_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F9)
			{
				if (this.sbtnInquiry.Enabled)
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
				if (this.sbtnToggleOptions.Enabled)
				{
					sbtnToggleOptions.PerformClick();
				}
			}			
		}

        /// <summary>
        /// The currency columns are set up once, and then again each time the module controller
        /// reports a change. The initialize script runs after that setup, so it sees the adjusted
        /// column layout.
        /// </summary>
        private void FormReturnedChequeListing_Load(object sender, EventArgs e)
		{	
			//
			// setup module features
			//
			SetModuleFeature();
			myModuleDelegate = new ModuleControllerListenerDelegate(this.InvokeModuleFeature);
			ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

            //
            // call script - on form initialize event
            //
            FormInitializeEventArgs xForm = new FormInitializeEventArgs(this);

            myScriptObject.RunMethod("OnFormInitialize",
                new Type[] { xForm.GetType() },
                new Object[] { xForm });
		}

        /// <summary>
        /// Only the dates are refreshed from the screen before designing. The other criteria keep
        /// their last values.
        /// </summary>
        private void barDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;

            myFormHelper.DesignReport();
        }

        /// <summary>
        /// The options are saved after the dialog closes; no dialog result is checked here.
        /// </summary>
        private void barReportOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// Decides whether the report popup opens and whether View Source Document is shown. The
        /// other popup menus are let through unchanged.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != popupMenuReport)
                return;

            // Without the drill-down right, the popup is suppressed entirely.
            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN") == false)
            {
                e.Cancel = true;
                return;
            }

            // The new GridView is only a placeholder. GetGridHitInfo replaces it, by reference,
            // with the view under the cursor.
            GridView gridView = new GridView();
            GridHitInfo hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gctrReport, ref gridView);
            if (hitInfo == null)
            {
                e.Cancel = true; //No popup
                return;
            }

            // A row in a view other than gridView1 shows the item. Any other spot outside the
            // column and group panels opens the menu with the item hidden. Clicks on those two
            // panels open no menu.
            if (hitInfo.InRow
                && (gridView != gridView1))
            {
                barbtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else if (
                (!hitInfo.InColumnPanel)
                && (!hitInfo.InGroupPanel)
                )
            {
                barbtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else
            {
                e.Cancel = true; //No popup
                return;
            }
        }

        private void barbtnViewSourceDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GoToDocument();
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // A double-click after a right-button press is ignored, so a right-click does not
            // drill down.
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            GridView gridView = (GridView)sender;
            // Only a double-click on a data row, by a user with the drill-down right, opens the
            // document.
            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gridView).InRow)
            {
                //
                //Double clicked on a data row
                //
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                    GoToDocument();
            }
        }        

        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            ColumnView columnView = (ColumnView)sender;
            // The source-document item is disabled when the view has no rows.
            bool isAnyTrans = (columnView.RowCount > 0);

            if (barbtnViewSourceDocument != null)
                barbtnViewSourceDocument.Enabled = isAnyTrans;
        }

        /// <summary>
        /// Applies the sort to the grid as soon as the selection changes, with the same index
        /// mapping the inquiry uses. The report picks up the new order at the next preview or
        /// print.
        /// </summary>
        private void cbSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbSortBy.SelectedIndex == 0)
            {

                gridView1.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                gridView1.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else if (cbSortBy.SelectedIndex == 1)
            {
                gridView1.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                gridView1.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

        private void FormReturnedChequeListing_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myFormHelper != null)
            {
                // Errors while saving settings are ignored, so closing always finishes. Setting
                // the helper to null makes the scripts' Command return null afterwards.
                try { myFormHelper.SaveSetting(); }
                catch { }

                myFormHelper = null;
            }
        }

        private void GoToDocument()
        {
            // Uses the focused view, which may be a detail view, and reads DocType and DocKey from
            // its focused row. If no row is focused, nothing is opened.
            ColumnView columnView = (ColumnView)gctrReport.FocusedView;

            DataRow dataRow = columnView.GetDataRow(columnView.FocusedRowHandle);

            if (dataRow != null)
            {
                string lDocType = dataRow["DocType"].ToString();
                long lDocKey = CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]);

                DocumentDispatcher.Open(myDBSetting, lDocType, lDocKey);
            }
        } 


		/// <summary>
		/// With multi-currency on, the currency code and rate columns show at positions 4 and 5.
		/// Otherwise a VisibleIndex of -1 hides them, and removing them from the customization form
		/// stops the user from adding them back.
		/// </summary>
		private void SetModuleFeature()
		{
			ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
			if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
			{
				colCurrencyCode.VisibleIndex = 4;
				colCurrencyRate.VisibleIndex = 5;
				colCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
				colCurrencyRate.OptionsColumn.ShowInCustomizationForm = true;
			}
			else
			{
				colCurrencyCode.VisibleIndex = -1;
				colCurrencyRate.VisibleIndex = -1;
				colCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
				colCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;
			}
		}

		private void InvokeModuleFeature(ModuleController controller)
		{
			// BeginInvoke queues the column update on the form's UI thread and returns at once,
			// without waiting for it to run.
			this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
		}
		
		
		#region Form Utilitity Methods

		private void RefreshDesignReport()
		{
			// Design Report is shown only to users with the TOOLS_RPT_SHOW right.
			bool lIsAccessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
			barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(lIsAccessible);
		}

		#endregion

		
		protected override void Dispose( bool disposing )
		{
			// Removes the listener before the components are disposed. This happens whether or not
			// disposing is true.
			if (ModuleControl.GetOrCreate(myDBSetting).ModuleController != null)
			{
				ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
			}

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReturnedChequeListing));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.cbCancelledOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.cbSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDealWith = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRCHQDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToBankRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankCharge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barbtnViewSourceDocument = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuReport = new DevExpress.XtraBars.PopupMenu(this.components);
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
            this.gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.gbFilter);
            this.panelCriteria.Controls.Add(this.gbReport);
            this.panelCriteria.Name = "panelCriteria";
            // 
            // gbFilter
            // 
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Controls.Add(this.cbCancelledOption);
            this.gbFilter.Controls.Add(this.dateEditTo);
            this.gbFilter.Controls.Add(this.dateEditFrom);
            this.gbFilter.Controls.Add(this.label3);
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Controls.Add(this.label2);
            this.gbFilter.Name = "gbFilter";
            // 
            // cbCancelledOption
            // 
            resources.ApplyResources(this.cbCancelledOption, "cbCancelledOption");
            this.cbCancelledOption.Name = "cbCancelledOption";
            this.cbCancelledOption.Properties.AccessibleDescription = resources.GetString("cbCancelledOption.Properties.AccessibleDescription");
            this.cbCancelledOption.Properties.AccessibleName = resources.GetString("cbCancelledOption.Properties.AccessibleName");
            this.cbCancelledOption.Properties.AutoHeight = ((bool)(resources.GetObject("cbCancelledOption.Properties.AutoHeight")));
            this.cbCancelledOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledOption.Properties.Buttons"))))});
            this.cbCancelledOption.Properties.NullValuePrompt = resources.GetString("cbCancelledOption.Properties.NullValuePrompt");
            this.cbCancelledOption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbCancelledOption.Properties.NullValuePromptShowForEmptyValue")));
            this.cbCancelledOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // dateEditTo
            // 
            resources.ApplyResources(this.dateEditTo, "dateEditTo");
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.AccessibleDescription = resources.GetString("dateEditTo.Properties.AccessibleDescription");
            this.dateEditTo.Properties.AccessibleName = resources.GetString("dateEditTo.Properties.AccessibleName");
            this.dateEditTo.Properties.AutoHeight = ((bool)(resources.GetObject("dateEditTo.Properties.AutoHeight")));
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEditTo.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEditTo.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditTo.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEditTo.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEditTo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditTo.Properties.Mask.AutoComplete")));
            this.dateEditTo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.BeepOnError")));
            this.dateEditTo.Properties.Mask.EditMask = resources.GetString("dateEditTo.Properties.Mask.EditMask");
            this.dateEditTo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.IgnoreMaskBlank")));
            this.dateEditTo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTo.Properties.Mask.MaskType")));
            this.dateEditTo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditTo.Properties.Mask.PlaceHolder")));
            this.dateEditTo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.SaveLiteral")));
            this.dateEditTo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.ShowPlaceHolders")));
            this.dateEditTo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditTo.Properties.NullValuePrompt = resources.GetString("dateEditTo.Properties.NullValuePrompt");
            this.dateEditTo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditTo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // dateEditFrom
            // 
            resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.AccessibleDescription = resources.GetString("dateEditFrom.Properties.AccessibleDescription");
            this.dateEditFrom.Properties.AccessibleName = resources.GetString("dateEditFrom.Properties.AccessibleName");
            this.dateEditFrom.Properties.AutoHeight = ((bool)(resources.GetObject("dateEditFrom.Properties.AutoHeight")));
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEditFrom.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEditFrom.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditFrom.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEditFrom.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEditFrom.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditFrom.Properties.Mask.AutoComplete")));
            this.dateEditFrom.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.BeepOnError")));
            this.dateEditFrom.Properties.Mask.EditMask = resources.GetString("dateEditFrom.Properties.Mask.EditMask");
            this.dateEditFrom.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.IgnoreMaskBlank")));
            this.dateEditFrom.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom.Properties.Mask.MaskType")));
            this.dateEditFrom.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditFrom.Properties.Mask.PlaceHolder")));
            this.dateEditFrom.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.SaveLiteral")));
            this.dateEditFrom.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.ShowPlaceHolders")));
            this.dateEditFrom.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditFrom.Properties.NullValuePrompt = resources.GetString("dateEditFrom.Properties.NullValuePrompt");
            this.dateEditFrom.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditFrom.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // gbReport
            // 
            resources.ApplyResources(this.gbReport, "gbReport");
            this.gbReport.Controls.Add(this.cbSortBy);
            this.gbReport.Controls.Add(this.label4);
            this.gbReport.Controls.Add(this.chkedtShowCriteria);
            this.gbReport.Name = "gbReport";
            // 
            // cbSortBy
            // 
            resources.ApplyResources(this.cbSortBy, "cbSortBy");
            this.cbSortBy.Name = "cbSortBy";
            this.cbSortBy.Properties.AccessibleDescription = resources.GetString("cbSortBy.Properties.AccessibleDescription");
            this.cbSortBy.Properties.AccessibleName = resources.GetString("cbSortBy.Properties.AccessibleName");
            this.cbSortBy.Properties.AutoHeight = ((bool)(resources.GetObject("cbSortBy.Properties.AutoHeight")));
            this.cbSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSortBy.Properties.Buttons"))))});
            this.cbSortBy.Properties.NullValuePrompt = resources.GetString("cbSortBy.Properties.NullValuePrompt");
            this.cbSortBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbSortBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cbSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSortBy.SelectedIndexChanged += new System.EventHandler(this.cbSortBy_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.AccessibleDescription = resources.GetString("chkedtShowCriteria.Properties.AccessibleDescription");
            this.chkedtShowCriteria.Properties.AccessibleName = resources.GetString("chkedtShowCriteria.Properties.AccessibleName");
            this.chkedtShowCriteria.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowCriteria.Properties.AutoHeight")));
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            this.chkedtShowCriteria.Properties.DisplayValueChecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueChecked");
            this.chkedtShowCriteria.Properties.DisplayValueGrayed = resources.GetString("chkedtShowCriteria.Properties.DisplayValueGrayed");
            this.chkedtShowCriteria.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueUnchecked");
            // 
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.sbtnClose);
            this.panelBottom.Controls.Add(this.sbtnToggleOptions);
            this.panelBottom.Controls.Add(this.sbtnInquiry);
            this.panelBottom.Controls.Add(this.previewButton1);
            this.panelBottom.Controls.Add(this.printButton1);
            this.panelBottom.Name = "panelBottom";
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // previewButton1
            // 
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
            // 
            // printButton1
            // 
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
            // 
            // panelGrid
            // 
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.xtraTabControl1);
            this.panelGrid.Name = "panelGrid";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Controls.Add(this.gctrReport);
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.AccessibleDescription = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleDescription");
            this.gctrReport.EmbeddedNavigator.AccessibleName = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleName");
            this.gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gctrReport.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gctrReport.EmbeddedNavigator.Anchor")));
            this.gctrReport.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImage")));
            this.gctrReport.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImageLayout")));
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Append.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrReport.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gctrReport.EmbeddedNavigator.ImeMode")));
            this.gctrReport.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gctrReport.EmbeddedNavigator.MaximumSize")));
            this.gctrReport.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gctrReport.EmbeddedNavigator.TextLocation")));
            this.gctrReport.EmbeddedNavigator.ToolTip = resources.GetString("gctrReport.EmbeddedNavigator.ToolTip");
            this.gctrReport.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gctrReport.EmbeddedNavigator.ToolTipIconType")));
            this.gctrReport.EmbeddedNavigator.ToolTipTitle = resources.GetString("gctrReport.EmbeddedNavigator.ToolTipTitle");
            this.gctrReport.MainView = this.gridView1;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocNo,
            this.colDocType,
            this.colDocDate,
            this.colDealWith,
            this.colCurrencyCode,
            this.colCurrencyRate,
            this.colPaymentMethod,
            this.colPaymentBy,
            this.colChequeNo,
            this.colPaymentAmt,
            this.colRCHQDate,
            this.colToBankRate,
            this.colBankCharge});
            this.gridView1.GridControl = this.gctrReport;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colDealWith
            // 
            resources.ApplyResources(this.colDealWith, "colDealWith");
            this.colDealWith.FieldName = "DealWith";
            this.colDealWith.Name = "colDealWith";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            // 
            // colPaymentMethod
            // 
            resources.ApplyResources(this.colPaymentMethod, "colPaymentMethod");
            this.colPaymentMethod.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colPaymentMethod.AppearanceCell.BackColor")));
            this.colPaymentMethod.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colPaymentMethod.AppearanceCell.GradientMode")));
            this.colPaymentMethod.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colPaymentMethod.AppearanceCell.Image")));
            this.colPaymentMethod.AppearanceCell.Options.UseBackColor = true;
            this.colPaymentMethod.FieldName = "PaymentMethod";
            this.colPaymentMethod.Name = "colPaymentMethod";
            // 
            // colPaymentBy
            // 
            resources.ApplyResources(this.colPaymentBy, "colPaymentBy");
            this.colPaymentBy.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colPaymentBy.AppearanceCell.BackColor")));
            this.colPaymentBy.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colPaymentBy.AppearanceCell.GradientMode")));
            this.colPaymentBy.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colPaymentBy.AppearanceCell.Image")));
            this.colPaymentBy.AppearanceCell.Options.UseBackColor = true;
            this.colPaymentBy.FieldName = "PaymentBy";
            this.colPaymentBy.Name = "colPaymentBy";
            // 
            // colChequeNo
            // 
            resources.ApplyResources(this.colChequeNo, "colChequeNo");
            this.colChequeNo.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colChequeNo.AppearanceCell.BackColor")));
            this.colChequeNo.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colChequeNo.AppearanceCell.GradientMode")));
            this.colChequeNo.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colChequeNo.AppearanceCell.Image")));
            this.colChequeNo.AppearanceCell.Options.UseBackColor = true;
            this.colChequeNo.FieldName = "ChequeNo";
            this.colChequeNo.Name = "colChequeNo";
            // 
            // colPaymentAmt
            // 
            resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
            this.colPaymentAmt.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colPaymentAmt.AppearanceCell.BackColor")));
            this.colPaymentAmt.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colPaymentAmt.AppearanceCell.GradientMode")));
            this.colPaymentAmt.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colPaymentAmt.AppearanceCell.Image")));
            this.colPaymentAmt.AppearanceCell.Options.UseBackColor = true;
            this.colPaymentAmt.FieldName = "PaymentAmt";
            this.colPaymentAmt.Name = "colPaymentAmt";
            // 
            // colRCHQDate
            // 
            resources.ApplyResources(this.colRCHQDate, "colRCHQDate");
            this.colRCHQDate.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colRCHQDate.AppearanceCell.BackColor")));
            this.colRCHQDate.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colRCHQDate.AppearanceCell.GradientMode")));
            this.colRCHQDate.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colRCHQDate.AppearanceCell.Image")));
            this.colRCHQDate.AppearanceCell.Options.UseBackColor = true;
            this.colRCHQDate.FieldName = "RCHQDate";
            this.colRCHQDate.Name = "colRCHQDate";
            // 
            // colToBankRate
            // 
            resources.ApplyResources(this.colToBankRate, "colToBankRate");
            this.colToBankRate.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colToBankRate.AppearanceCell.BackColor")));
            this.colToBankRate.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colToBankRate.AppearanceCell.GradientMode")));
            this.colToBankRate.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colToBankRate.AppearanceCell.Image")));
            this.colToBankRate.AppearanceCell.Options.UseBackColor = true;
            this.colToBankRate.FieldName = "ToBankRate";
            this.colToBankRate.Name = "colToBankRate";
            // 
            // colBankCharge
            // 
            resources.ApplyResources(this.colBankCharge, "colBankCharge");
            this.colBankCharge.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colBankCharge.AppearanceCell.BackColor")));
            this.colBankCharge.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colBankCharge.AppearanceCell.GradientMode")));
            this.colBankCharge.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colBankCharge.AppearanceCell.Image")));
            this.colBankCharge.AppearanceCell.Options.UseBackColor = true;
            this.colBankCharge.FieldName = "BankCharge";
            this.colBankCharge.Name = "colBankCharge";
            // 
            // xtraTabPage2
            // 
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.AccessibleDescription = resources.GetString("memoEditCriteria.Properties.AccessibleDescription");
            this.memoEditCriteria.Properties.AccessibleName = resources.GetString("memoEditCriteria.Properties.AccessibleName");
            this.memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
            this.memoEditCriteria.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("memoEditCriteria.Properties.Appearance.GradientMode")));
            this.memoEditCriteria.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("memoEditCriteria.Properties.Appearance.Image")));
            this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            this.memoEditCriteria.Properties.NullValuePrompt = resources.GetString("memoEditCriteria.Properties.NullValuePrompt");
            this.memoEditCriteria.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoEditCriteria.Properties.NullValuePromptShowForEmptyValue")));
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignReport,
            this.barReportOptions,
            this.barbtnViewSourceDocument});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 4;
            this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReportOptions, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 1;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barDesignReport_ItemClick);
            // 
            // barReportOptions
            // 
            resources.ApplyResources(this.barReportOptions, "barReportOptions");
            this.barReportOptions.Id = 2;
            this.barReportOptions.Name = "barReportOptions";
            this.barReportOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barReportOptions_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // barbtnViewSourceDocument
            // 
            resources.ApplyResources(this.barbtnViewSourceDocument, "barbtnViewSourceDocument");
            this.barbtnViewSourceDocument.Id = 3;
            this.barbtnViewSourceDocument.Name = "barbtnViewSourceDocument";
            this.barbtnViewSourceDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnViewSourceDocument_ItemClick);
            // 
            // popupMenuReport
            // 
            this.popupMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnViewSourceDocument)});
            this.popupMenuReport.Manager = this.barManager1;
            this.popupMenuReport.Name = "popupMenuReport";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Returned_Cheque_Listing_Report.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormReturnedChequeListing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormReturnedChequeListing";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormReturnedChequeListing_FormClosed);
            this.Load += new System.EventHandler(this.FormReturnedChequeListing_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormReturnedChequeListing_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            this.gbReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion
    }
}
