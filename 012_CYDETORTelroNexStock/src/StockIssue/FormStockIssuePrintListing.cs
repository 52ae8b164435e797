/*
 * Drives a stock issue print window: date and document filters feed a basic or advanced search
 * that fills one DataTable shown in a grid with a "ToBeUpdate" tick column, and the ticked rows
 * are then previewed or printed as a per-document report or a listing report. A reporting criteria
 * object is loaded from a settings file in the constructor, updated by the option controls, read
 * by searches and reports, and saved on Closing and on Dispose. Script hooks run on Load and after
 * each search. Preview and print first collect the ticked DocKeys, then check access rights.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.TelroNex.Controller;
using System.Collections;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.Application;
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.Stock.StockIssue
{
	/// <summary>
	/// The constructor needs a DBSetting, from which it builds the command, user authentication,
	/// script object and report buttons, so nothing that depends on the database is usable before
	/// the constructor finishes.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm]
	public class FormStockIssuePrintListing : DevExpress.XtraEditors.XtraForm
	{
		#region FormInquiryEventArgs Class
		/// <summary>
		/// Passed to the script's OnFormInquiry method after each search; ResultTable is the same
		/// myDataTable reference the grid is bound to, so script changes to its rows show in the
		/// grid.
		/// </summary>
		public class FormInquiryEventArgs : FormStockIssuePrintListing.FormEventArgs
		{
			private DataTable myResultTable;
			
			public FormInquiryEventArgs(FormStockIssuePrintListing form, DataTable resultTable)
				: base(form)
			{
				myResultTable = resultTable;
			}

			public DataTable ResultTable
			{
				get { return myResultTable; }
			}
		}
		#endregion

		#region FormInitializeEventArgs Class
		/// <summary>
		/// Passed to the script's OnFormInitialize method from the Load handler; it adds nothing to
		/// FormEventArgs.
		/// </summary>
		public class FormInitializeEventArgs : FormStockIssuePrintListing.FormEventArgs
		{
			public FormInitializeEventArgs(FormStockIssuePrintListing form)
				: base(form)
			{
			}
		}
		#endregion

		#region FormEventArgs Class
		/// <summary>
		/// Base for the script event arguments; as a nested class it can read the form's private
		/// fields, so each property hands the script the form's own control or object.
		/// </summary>
		public class FormEventArgs
		{
			private FormStockIssuePrintListing myForm;

			public FormEventArgs(FormStockIssuePrintListing form)
			{
				myForm = form;
			}

			public StockIssueCommand Command
			{
				get { return myForm.myCommand; }
			}

			public DevExpress.XtraEditors.PanelControl PanelCriteria
			{
				get { return myForm.panelCriteria; }
			}

			/// <summary>
			/// Returns panelControl1, the panel holding the print, preview, toggle, close and
			/// inquiry buttons.
			/// </summary>
			public DevExpress.XtraEditors.PanelControl PanelButtons
			{
				get { return myForm.panelControl1; }
			}

			public DevExpress.XtraTab.XtraTabControl TabControl
			{
				get { return myForm.tabControl1; }
			}

			public DevExpress.XtraGrid.GridControl GridControl
			{
				get { return myForm.stockIssueGrid1.GridControl; }
			}

			public FormStockIssuePrintListing Form
			{
				get { return myForm; }
			}

			public CYDETOR.Data.DBSetting DBSetting
			{
				get { return myForm.myDBSetting; }
			}
		}
		#endregion

        #region Private / Public Members
		/// <summary>
		/// Static, so one value is shared by every instance of this form; the ColumnName property
		/// reads it.
		/// </summary>
		public static string myColumnName;
		private CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// The single table behind the grid, created once in the constructor and passed to each
		/// search to fill, so the grid, the script arguments and MasterDataTable all refer to the
		/// same rows.
		/// </summary>
		private DataTable myDataTable;
		private StockIssueCommand myCommand;
		/// <summary>
		/// Created on the first advanced search and then kept, so later calls open the dialog with
		/// the previous advanced criteria.
		/// </summary>
		private AdvancedStockIssueCriteria myCriteria;
		/// <summary>
		/// Re-entry guard: BasicSearch returns at once while it is true, and both search methods
		/// clear it in a finally block.
		/// </summary>
		private bool myInSearch;
		/// <summary>
		/// Null until GetSelectedDocKeys fills it from the ticked rows during preview or print;
		/// SelectedDocKeys returns that null before then.
		/// </summary>
		private long[] mySelectedDocKeylist;
        /// <summary>
        /// Loaded in LoadCriteria and saved in SaveCriteria; the option control handlers write the
        /// user's choices into it, and basic search and both report styles read from it.
        /// </summary>
        private StockIssueReportingCriteria myReportingCriteria;
		private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
		#endregion

		#region Designer Members
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarButtonItem barBtnDesignDocumentStyleReport;
		private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
		private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
		private CYDETOR.TelroNex.FilterUI.UCDateSelector ucDateSelector1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label6;
		private DevExpress.XtraEditors.GroupControl groupBox_SearchCriteria;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private DevExpress.XtraEditors.ComboBoxEdit cbEditGroupBy;
		private DevExpress.XtraEditors.ComboBoxEdit cbEditSortBy;
		private DevExpress.XtraEditors.ComboBoxEdit cbEditReportType;
		private DevExpress.XtraTab.XtraTabControl tabControl1;
		private DevExpress.XtraTab.XtraTabPage tabPage1;
		private DevExpress.XtraTab.XtraTabPage tabPage2;
		private DevExpress.XtraEditors.PanelControl panel_Center;
		private DevExpress.XtraEditors.MemoEdit memoEdit_Criteria;
		private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
		private CYDETOR.TelroNex.FilterUI.UCStockIssueSelector ucStockIssueSelector1;
		private DevExpress.XtraEditors.ComboBoxEdit cbCancelledOption;
		private DevExpress.XtraEditors.CheckEdit chkEditShowCriteria;
		private DevExpress.XtraEditors.GroupControl gbReportOption;
		private DevExpress.XtraEditors.PanelControl panelCriteria;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
		private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
		private CYDETOR.TelroNex.Controls.PrintButton printButton1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private StockIssueGrid stockIssueGrid1;
		#endregion

		#region Properties
        /// <summary>
        /// Returns the same table instance bound to the grid, so callers see the current rows and
        /// ticks.
        /// </summary>
        public DataTable MasterDataTable
		{
            get { return myDataTable; }
        }

        public long[] SelectedDocKeys
        {
            get { return mySelectedDocKeylist; }
        }

        /// <summary>
        /// Each read goes through GenerateDocNosToString, so reading this with nothing ticked shows
        /// a message, sets DialogResult to None and yields null.
        /// </summary>
        public string SelectedDocNosInString
        {
            get { return GenerateDocNosToString(); }
        }

        /// <summary>
        /// Built from mySelectedDocKeylist, so it reflects the last GetSelectedDocKeys call, not
        /// the current ticks.
        /// </summary>
        public string SelectedDocKeysInString
        {
            get { return CYDETOR.Misc.StringHelper.ArrayListToCommaString(new ArrayList(mySelectedDocKeylist)); }
        }

        public string ColumnName
		{
			get { return myColumnName; }
        }

        public StockIssueReportingCriteria StockIssueReportingCriteria
        {
            get { return myReportingCriteria; }
        }
		#endregion

        /// <summary>
        /// Field initializers run before the constructor body, so these captions exist when the
        /// constructor adds them to cbEditReportType; index 0 is the document style and index 1 the
        /// listing style, matching the branches in the report type, preview and print handlers.
        /// </summary>
        private string[] myDocumentStyleOptions = new string[] {
            Localizer.GetString(StockStringId.BatchPrintStockIssue),
            Localizer.GetString(StockStringId.PrintStockIssueListing)
        };

        public FormStockIssuePrintListing(CYDETOR.Data.DBSetting dbSetting)
		{
            // InitializeComponent must run first: every later step uses the controls it creates,
            // and it wires the change handlers that fire when the constructor sets combo box
            // indexes.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			myDBSetting = dbSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myCommand = StockIssueCommand.Create(dbSetting);
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "StockIssueListing");
            // Document style is set here, but setting cbEditReportType.SelectedIndex to 1 below
            // runs its change handler, which switches both buttons to "Stock Issue Listing".
            this.previewButton1.ReportType = "Stock Issue Document";
            this.previewButton1.SetDBSetting(myDBSetting);
            this.printButton1.ReportType = "Stock Issue Document";
            this.printButton1.SetDBSetting(myDBSetting);

            myDataTable = new DataTable();
            
            this.stockIssueGrid1.Initialize(myDBSetting);
            this.stockIssueGrid1.DataSource = myDataTable;

            // LoadCriteria must come before InitUserControls, which hands the loaded DateFilter
            // and DocumentFilter to the selector controls.
            LoadCriteria();

            // The "ToBeUpdate" name must match the tick column the searches add and the grid's
            // TickColumnFieldName.
            ucSearchResult1.Initialize(stockIssueGrid1.GridView, "ToBeUpdate");

            InitUserControls();

            cbEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingGroupByOption)));
            cbEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption)));
            cbEditReportType.Properties.Items.AddRange(myDocumentStyleOptions);
            // Runs after LoadCriteria, so index 2 replaces the cancelled option that was loaded;
            // through cbCancelledOption_SelectedIndexChanged the same index is written back into
            // myReportingCriteria.
            cbCancelledOption.SelectedIndex = 2;
            cbEditReportType.SelectedIndex = 1;

            // Shows or hides the report design menu items by the current user's rights.
            RefreshDesignReport();  

            // GridView_DoubleClick reads this helper's IsLeftMouseDown flag to ignore
            // double-clicks not made with the left button.
            myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
            myMouseDownHelper.Init(this.stockIssueGrid1.GridView);
            this.stockIssueGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);

            Help.HelpProvider.SetHelpTopic(panelHeader1, "Stock_Issue.htm#stk028");

            // Logs the opening of the window under the login user's ID.
            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(StockIssueString.OpenedPrintStockIssueListingWindow, myUserAuthentication.LoginUserID), "");
		}

        #region Save & Load Settings
        private void SaveCriteria()
        {
            // Called from both the Closing handler and Dispose, so the criteria are written on
            // each of those paths.
            PersistenceUtil.SaveCriteriaData(myDBSetting, myReportingCriteria, "StockIssueDocumentListingReport.setting");
        }

        private void LoadCriteria()
        {
            // When the load yields null, a new default criteria object is used, so
            // myReportingCriteria is never null after this method.
            myReportingCriteria = (StockIssueReportingCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "StockIssueDocumentListingReport.setting");
            if (myReportingCriteria == null)
            {
                myReportingCriteria = new StockIssueReportingCriteria();
            }

            // These assignments can raise the option controls' change handlers, which write the
            // same values back into myReportingCriteria.
            cbEditGroupBy.EditValue = myReportingCriteria.GroupBy;
            cbEditSortBy.EditValue = myReportingCriteria.SortBy;

            this.ucSearchResult1.KeepSearchResult = myReportingCriteria.KeepSearchResult;
            this.cbCancelledOption.SelectedIndex = (int)myReportingCriteria.IsPrintCancelled;
            this.chkEditShowCriteria.Checked = myReportingCriteria.IsShowCriteria;
        }
        #endregion

        private void InitUserControls()
        {
            ucDateSelector1.Initialize(myDBSetting, myReportingCriteria.DateFilter);
            ucStockIssueSelector1.Initialize(myDBSetting, myReportingCriteria.DocumentFilter);
        }

        #region "Search"
        /// <summary>
        /// Adds the nullable Boolean tick column with default false, so new rows start unticked;
        /// callers add it only when the table lacks it, since DataTable rejects a second column
        /// with the same name.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn column = new DataColumn();
            column.DataType = typeof(bool);
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myDataTable.Columns.Add(column);
        }

        private void BasicSearch(bool isSearchAll)
        {
            if (myInSearch) return;

            myInSearch = true;

            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.stockIssueGrid1.GridView);

            // The grid is unbound while the table is refilled and rebound inside the try; if the
            // search throws, the grid stays unbound, the finally still clears myInSearch and the
            // script hook below is not reached.
            this.stockIssueGrid1.DataSource = null;
            try
            {
                this.stockIssueGrid1.GridControl.MainView.UpdateCurrentRow();
                myReportingCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

                // isSearchAll is true from ReloadAllColumns and false from the Inquiry button; the
                // column list comes from the grid's current view columns.
                string sqlColumns = CommonFunction.BuildSQLColumns(isSearchAll, this.stockIssueGrid1.GridView.Columns.View);
                
                myCommand.DocumentListingBasicSearch(myReportingCriteria, sqlColumns, myDataTable, "ToBeUpdate");

                // The tick column is added after the fill, and only when an earlier search has not
                // already added it.
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                {
                    AddNewColumn();
                }
                this.stockIssueGrid1.DataSource = myDataTable;
            }
            finally
            {
                myInSearch = false;
            }
            FormInquiryEventArgs e = new FormInquiryEventArgs(this, myDataTable);
            // Hands the filled table to the script's OnFormInquiry; reached only when the search
            // did not throw.
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { e.GetType() }, new object[] { e });
            
        }

        private void AdvancedSearch()
        {
            if (myCriteria == null)
            {
                myCriteria = new AdvancedStockIssueCriteria(this.myDBSetting);
            }
            // The keep-result choice is copied into the advanced criteria before the dialog opens
            // and copied back to the result control after OK.
            this.myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            using (CYDETOR.TelroNex.FilterUI.FormAdvancedSearch frm = new CYDETOR.TelroNex.FilterUI.FormAdvancedSearch(this.myCriteria, this.myDBSetting))
            {
                // Show the Advanced Search form as a dialog
                // will be returned upon the user has closed the dialog
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Here the tick column is ensured before the fill, unlike BasicSearch, which
                    // does it after.
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    {
                        AddNewColumn();
                    }
                    // The criteria tab shows the advanced criteria text, replacing any basic
                    // criteria text written by the Inquiry button.
                    this.memoEdit_Criteria.Lines = myCriteria.BuildReadableTextArray();

                    this.ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    Cursor oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    myInSearch = true;
                    try
                    {
                        // Unlike BasicSearch, the grid stays bound during this fill and the column
                        // list is always built with isSearchAll false.
                        myCommand.AdvanceSearch(this.myCriteria, CommonFunction.BuildSQLColumns(false, this.stockIssueGrid1.GridView.Columns.View), myDataTable, "ToBeUpdate");
                    }
                    catch (CYDETOR.Application.AppException ex)
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                    finally
                    {
                        // CheckAll and the cursor restore run whether or not the search failed,
                        // and the script hook below also runs after a caught AppException.
                        this.ucSearchResult1.CheckAll();
                        myInSearch = false;
                        Cursor.Current = oldCursor;
                    }
                    FormInquiryEventArgs e = new FormInquiryEventArgs(this, myDataTable);
                    myScriptObject.RunMethod("OnFormInquiry", new Type[] { e.GetType() }, new object[] { e });
                }
            }
        }
        #endregion

        private string GenerateDocNosToString()
		{
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.stockIssueGrid1.GridView);

            // Selects ticked rows from the whole table, not only the rows the grid currently
            // displays.
            DataRow[] selectedRowList = myDataTable.Select("ToBeUpdate = True");

            // With nothing ticked the user is told, DialogResult is set to None so a dialog-style
            // close does not happen, and null is returned.
            if (selectedRowList.Length == 0)
			{
                AppMessage.ShowMessage(this, Localizer.GetString(StockIssueStringId.ShowMessage_StockIssueNotSelected));
				this.DialogResult = DialogResult.None;
				return null;
            }

			// Builds a quoted list: ticked rows with DocNo IS-1 and IS-2 give 'IS-1', 'IS-2', with
			// a comma and space before every entry but the first.
			string docNoString = "";

            foreach (DataRow row in selectedRowList)
			{
				if (docNoString.Length != 0)
				{
					docNoString += ", ";
				}
                docNoString = docNoString + "'" + row["DocNo"].ToString() + "'";
			}

            return docNoString;
		}

		#region UI Event
        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
		{
			AdvancedSearch();
		}

        private void FormStockIssueList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveCriteria();
        }

        private void ReloadAllColumns(object sender, EventArgs e)
        {
            BasicSearch(true);
        }

        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            // Order matters: the grid is filled, then sorted, then all rows are checked through
            // the search result control, then the criteria tab is refreshed.
            this.BasicSearch(false);

            if (this.cbEditSortBy.Text != "")
            {
                SortByOption();
            }
            this.ucSearchResult1.CheckAll();

            this.memoEdit_Criteria.Lines = myReportingCriteria.ReadableTextArray;

            // The options toggle is enabled only while the grid has a data source, which
            // BasicSearch restores on success.
            this.sbtnToggleOptions.Enabled = this.stockIssueGrid1.DataSource != null;

            this.stockIssueGrid1.GridControl.Focus();

            // The activity log entry carries the readable criteria text of this inquiry.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(StockIssueString.InquiredPrintStockIssueListing, myUserAuthentication.LoginUserID), myReportingCriteria.ReadableText);
        }

        private void cbEditGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Guards against the change event firing before LoadCriteria has assigned the
            // criteria.
            if (myReportingCriteria == null) return;
            myReportingCriteria.GroupBy = (ListingGroupByOption)cbEditGroupBy.SelectedIndex;
        }

        private void cbEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria == null) return;
            // The selected index is cast straight to ListingSortByOption, relying on the items
            // having been added in enum order from Localizer.GetEnumStrings.
            if (myReportingCriteria.SortBy != (ListingSortByOption)cbEditSortBy.SelectedIndex)
            {
                myReportingCriteria.SortBy = (ListingSortByOption)cbEditSortBy.SelectedIndex;
            }
            // Sorting is reapplied to the grid at once, without a new search.
            if (cbEditSortBy.Text != "")
            {
                SortByOption();
            }
        }

        private void cbEditReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler first runs when the constructor sets SelectedIndex, after LoadCriteria
            // has assigned myReportingCriteria.
            myReportingCriteria.ReportTypeOption = cbEditReportType.SelectedIndex;
            this.Text = Localizer.GetString(StockIssueStringId.Code_PrintStockIssue, cbEditReportType.Text);
            // Index 0 picks the document report; any other index, including -1 with nothing
            // selected, picks the listing report.
            if (cbEditReportType.SelectedIndex == 0)
            {
                this.previewButton1.ReportType = "Stock Issue Document";
                this.previewButton1.SetDBSetting(myDBSetting);
                this.printButton1.ReportType = "Stock Issue Document";
                this.printButton1.SetDBSetting(myDBSetting);
            }
            else 
            {
                this.previewButton1.ReportType = "Stock Issue Listing";
                this.previewButton1.SetDBSetting(myDBSetting);
                this.printButton1.ReportType = "Stock Issue Listing";
                this.printButton1.SetDBSetting(myDBSetting);
            }
            
        }

		private void cbCancelledOption_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(myReportingCriteria != null)
			{
				myReportingCriteria.IsPrintCancelled = (CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption)cbCancelledOption.SelectedIndex;
			}	
		}

		private void chkEditShowCriteria_CheckedChanged(object sender, EventArgs e)
		{
			if(myReportingCriteria != null)
			{
				myReportingCriteria.IsShowCriteria = this.chkEditShowCriteria.Checked;
			}	
		}
		#endregion

        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			// Acts only on multi-row selection: with zero or one selected row nothing changes,
			// with two or more each selected row is ticked, and rows leaving the selection are not
			// unticked.
			DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView) sender;
			int[] selectedRowHandles = gridView.GetSelectedRows();

			if (selectedRowHandles == null || selectedRowHandles.Length == 0 || selectedRowHandles.Length == 1)
			{
				return;
			}
			
			for (int i = 0; i < selectedRowHandles.Length; i++)
			{
				gridView.GetDataRow(selectedRowHandles[i])["ToBeUpdate"] = true;
			}
		}

        /// <summary>
        /// Returns "" when no row is focused (an invalid handle, as in an empty grid), even if
        /// rows are ticked. It also returns "" when nothing is ticked. Otherwise it fills
        /// mySelectedDocKeylist and returns the DocKeys of ticked rows as one comma-joined string.
        /// </summary>
        private string GetSelectedDocKeys()
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.stockIssueGrid1.GridView);
            if (stockIssueGrid1.GridView.FocusedRowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
            {
                DataRow[] docRows = myDataTable.Select("ToBeUpdate = True");

                if (docRows.Length == 0)
                {
                    return "";
                }
                // The key array is rebuilt from the ticks on each call, replacing the previous
                // list.
                mySelectedDocKeylist = CYDETOR.Misc.DataTableHelper.GetSelectedKeyArray("ToBeUpdate", "DocKey", myDataTable);
                return this.SelectedDocKeysInString;
            }
            else
            {
                return "";
            }
        }

        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            // Visibility is flipped first and the caption set from the new state, so the button
            // offers Hide while options show and Show while they are hidden.
            this.panelCriteria.Visible = !this.panelCriteria.Visible;
            if (this.panelCriteria.Visible)
            {
                this.sbtnToggleOptions.Text = Localizer.GetString(StockIssueStringId.Code_HideOptions);
            }
            else
            {
                this.sbtnToggleOptions.Text = Localizer.GetString(StockIssueStringId.Code_ShowOptions);
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormStockIssuePrintSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so these function keys work whichever control has
            // focus; each key clicks its button only while that button is enabled.
            if (e.KeyCode == Keys.F9)
            {
                if (this.sbtnInquiry.Enabled)
                {
                    this.sbtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (this.previewButton1.Enabled)
                {
                    this.previewButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (this.printButton1.Enabled)
                {
                    this.printButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (this.sbtnToggleOptions.Enabled)
                {
                    this.sbtnToggleOptions.PerformClick();
                }
            }
        }

        private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            // docNoString receives the comma-joined DocKeys from GetSelectedDocKeys; it is empty
            // when no row is focused or none is ticked.
            string docNoString = GetSelectedDocKeys();
            if (docNoString.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(StockIssueStringId.ShowMessage_StockIssueNotSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            if (this.cbEditReportType.SelectedIndex == 0)
            {
                // Document style needs the preview right; then, when the printed-document policy
                // is on, each ticked document with a print count above zero also needs the
                // printed-preview right, and the first refusal stops the preview.
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_DOC_REPORT_PREVIEW", this)) return;

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (DataRow row in myDataTable.Select("ToBeUpdate = True"))
                    {
                        if (TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "ISS", CYDETOR.Data.Convert.ToInt64(row["DocKey"])) > 0 &&
                            !myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_PREVIEW", this, Localizer.GetString(StockStringId.NoPermissionToPreviewPrintedDocument, row["DocNo"].ToString())))
                        {
                            return;
                        }
                    }
                }

                // The two check handlers are attached so that print and export started through
                // this ReportInfo repeat the printed-document test with the print and export
                // rights.
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockIssueString.BatchPrintStockIssue), "STK_ISS_DOC_REPORT_PRINT", "STK_ISS_DOC_REPORT_EXPORT", myReportingCriteria.ReadableText);
                reportInfo.UpdatePrintCountTableName = "ISS";
                reportInfo.CheckBeforePrintEvent += CheckBeforePrint;
                reportInfo.CheckBeforeExportEvent += CheckBeforeExport;
                ReportTool.PreviewReport("Stock Issue Document", myCommand.GetReportDataSource(docNoString), myDBSetting, e.DefaultReport, false, myCommand.ReportOption, reportInfo);
            }
            else if (this.cbEditReportType.SelectedIndex == 1)
            {
                // The listing style checks only the listing preview right, with no per-document
                // printed check, and its data source also receives the reporting criteria.
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_LISTING_REPORT_PREVIEW", this)) return;

                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockIssueString.PrintStockIssueListing), "STK_ISS_LISTING_REPORT_PRINT", "STK_ISS_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);
                ReportTool.PreviewReport("Stock Issue Listing", myCommand.GetDocumentListingReportDataSource(docNoString, this.StockIssueReportingCriteria), myDBSetting, e.DefaultReport, false, myCommand.ReportOption, reportInfo);
            }
        }

        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            // Reads the ticks at call time, so it checks whichever rows are ticked when printing
            // starts; returns false on the first printed document the user may not print, and true
            // when the policy is off or every document passes.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (DataRow row in myDataTable.Select("ToBeUpdate = True"))
                {
                    if (TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "ISS", CYDETOR.Data.Convert.ToInt64(row["DocKey"])) > 0 &&
                        !myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_PRINT", this, Localizer.GetString(StockStringId.NoPermissionToPrintPrintedDocument, row["DocNo"].ToString())))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            // Same test as CheckBeforePrint, using the export right and its own denial message.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (DataRow row in myDataTable.Select("ToBeUpdate = True"))
                {
                    if (TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "ISS", CYDETOR.Data.Convert.ToInt64(row["DocKey"])) > 0 &&
                        !myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_EXPORT", this, Localizer.GetString(StockStringId.NoPermissionToExportPrintedDocument, row["DocNo"].ToString())))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            string docNoString = GetSelectedDocKeys();
            if (docNoString.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(StockIssueStringId.ShowMessage_StockIssueNotSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            if (this.cbEditReportType.SelectedIndex == 0)
            {
                // Same order as preview: the general print right, then the printed-document check
                // for each ticked row; no check handlers are attached to this ReportInfo.
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_DOC_REPORT_PRINT", this)) return;

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (DataRow row in myDataTable.Select("ToBeUpdate = True"))
                    {
                        if (TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "ISS", CYDETOR.Data.Convert.ToInt64(row["DocKey"])) > 0 &&
                            !myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_PRINT", this, Localizer.GetString(StockStringId.NoPermissionToPrintPrintedDocument, row["DocNo"].ToString())))
                        {
                            return;
                        }
                    }
                }
                
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockIssueString.BatchPrintStockIssue), "STK_ISS_DOC_REPORT_PRINT", "STK_ISS_DOC_REPORT_EXPORT", myReportingCriteria.ReadableText);
                reportInfo.UpdatePrintCountTableName = "ISS";
                // UpdatePrintCountTableName "ISS" is the same table name GetDocumentPrintCount is
                // given above.
                ReportTool.PrintReport("Stock Issue Document", myCommand.GetReportDataSource(docNoString), myDBSetting, e.DefaultReport, myCommand.ReportOption, reportInfo);
            }
            else if (this.cbEditReportType.SelectedIndex == 1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_ISS_LISTING_REPORT_PRINT", this)) return;

                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockIssueString.PrintStockIssueListing), "STK_ISS_LISTING_REPORT_PRINT", "STK_ISS_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);
                ReportTool.PrintReport("Stock Issue Listing", myCommand.GetDocumentListingReportDataSource(docNoString, this.StockIssueReportingCriteria), myDBSetting, e.DefaultReport, myCommand.ReportOption, reportInfo);
            }
        }

        /// <summary>
        /// Opens the report designer for the document-style report; RefreshDesignReport decides
        /// whether this item is visible.
        /// </summary>
        private void barBtnDesignDocumentStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReportTool.DesignReport("Stock Issue Document", myDBSetting);
        }

        private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReportTool.DesignReport("Stock Issue Listing", myDBSetting);
        }

        public virtual void RefreshDesignReport()
        {
            // Both design items share one visibility computed from the TOOLS_RPT_SHOW right.
            bool isVisible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignDocumentStyleReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(isVisible);
            this.barBtnDesignListingStyleReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(isVisible);
        }

        #region SortByOption

        private void SortByOption()
        {
            // Maps the sort index to fields by position: 0 sorts DocNo ascending and clears
            // DocDate, 1 sorts DocDate ascending and clears DocNo, and any other value, such as
            // -1, clears both.
            ListingSortByOption sortByFlag = (ListingSortByOption)(cbEditSortBy.SelectedIndex);
            string[] fieldsName = new string[] { "DocNo", "DocDate" };

            for (int index = 0; index < fieldsName.Length; ++index)
            {
                string fieldName = fieldsName[index];
                if ((int)sortByFlag == index)
                {
                    this.stockIssueGrid1.GridView.Columns[fieldName].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }
                else
                {
                    this.stockIssueGrid1.GridView.Columns[fieldName].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }

            }
        }
        #endregion

        private void FormSIPrintSearch_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor, so OnFormInitialize sees controls, criteria and
            // report buttons already set up.
            FormInitialize();
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs param = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { param.GetType() }, new object[] { param });
        }

        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            // Drill-down needs a left-button double-click on a data row and the SYS_BHV_DRILLDOWN
            // right; clicks on headers or empty space do nothing.
            if (!myMouseDownHelper.IsLeftMouseDown) return;
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(view).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        private void GoToDocument()
        {
            DevExpress.XtraGrid.GridControl grid = this.stockIssueGrid1.GridControl;
            // Uses the grid's focused view, which may differ from stockIssueGrid1.GridView; a null
            // row, as with no focused data row, opens nothing.
            DevExpress.XtraGrid.Views.Base.ColumnView focusedView = (DevExpress.XtraGrid.Views.Base.ColumnView)grid.FocusedView;
            DataRow row = focusedView.GetDataRow(focusedView.FocusedRowHandle);
            if (row != null)
            {
                // Documents are opened with type "SI", while print counts in this form are looked
                // up under "ISS".
                string DocType = "SI";
                long DocKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                DocumentDispatcher.Open(myDBSetting, DocType, DocKey);
            }
        }

        private void stockIssueGrid_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }

        protected override void Dispose(bool disposing)
        {
            // Criteria are saved on every Dispose call, including the disposing false path, before
            // components are released.
            SaveCriteria();
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Creates and lays out the controls from resources and wires every handler above: option
        /// changes, search, toggle, close, inquiry, print and preview buttons, design menu items,
        /// group panel drawing, and the form's Closing, Load and KeyDown. It also sets the grid's
        /// tick column to "ToBeUpdate", turns on KeyPreview and makes sbtnClose the CancelButton,
        /// so Escape closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockIssuePrintListing));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.cbEditReportType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox_SearchCriteria = new DevExpress.XtraEditors.GroupControl();
            this.cbCancelledOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ucStockIssueSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockIssueSelector();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ucDateSelector1 = new CYDETOR.TelroNex.FilterUI.UCDateSelector();
            this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
            this.gbReportOption = new DevExpress.XtraEditors.GroupControl();
            this.label7 = new System.Windows.Forms.Label();
            this.cbEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkEditShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.stockIssueGrid1 = new StockIssueGrid();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.tabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit_Criteria = new DevExpress.XtraEditors.MemoEdit();
            this.panel_Center = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.cbEditReportType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox_SearchCriteria)).BeginInit();
            this.groupBox_SearchCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).BeginInit();
            this.gbReportOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel_Center)).BeginInit();
            this.panel_Center.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.cbEditReportType);
            this.panelCriteria.Controls.Add(this.label9);
            this.panelCriteria.Controls.Add(this.groupBox_SearchCriteria);
            this.panelCriteria.Controls.Add(this.gbReportOption);
            this.panelCriteria.Name = "panelCriteria";
            // 
            // cbEditReportType
            // 
            resources.ApplyResources(this.cbEditReportType, "cbEditReportType");
            this.cbEditReportType.Name = "cbEditReportType";
            this.cbEditReportType.Properties.AccessibleDescription = resources.GetString("cbEditReportType.Properties.AccessibleDescription");
            this.cbEditReportType.Properties.AccessibleName = resources.GetString("cbEditReportType.Properties.AccessibleName");
            this.cbEditReportType.Properties.AutoHeight = ((bool)(resources.GetObject("cbEditReportType.Properties.AutoHeight")));
            this.cbEditReportType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditReportType.Properties.Buttons"))))});
            this.cbEditReportType.Properties.NullValuePrompt = resources.GetString("cbEditReportType.Properties.NullValuePrompt");
            this.cbEditReportType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbEditReportType.Properties.NullValuePromptShowForEmptyValue")));
            this.cbEditReportType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditReportType.SelectedIndexChanged += new System.EventHandler(this.cbEditReportType_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // groupBox_SearchCriteria
            // 
            resources.ApplyResources(this.groupBox_SearchCriteria, "groupBox_SearchCriteria");
            this.groupBox_SearchCriteria.Controls.Add(this.cbCancelledOption);
            this.groupBox_SearchCriteria.Controls.Add(this.ucStockIssueSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.label4);
            this.groupBox_SearchCriteria.Controls.Add(this.label6);
            this.groupBox_SearchCriteria.Controls.Add(this.label3);
            this.groupBox_SearchCriteria.Controls.Add(this.ucDateSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.simpleButtonAdvanceSearch);
            this.groupBox_SearchCriteria.Name = "groupBox_SearchCriteria";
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
            this.cbCancelledOption.SelectedIndexChanged += new System.EventHandler(this.cbCancelledOption_SelectedIndexChanged);
            // 
            // ucStockIssueSelector1
            // 
            resources.ApplyResources(this.ucStockIssueSelector1, "ucStockIssueSelector1");
            this.ucStockIssueSelector1.Name = "ucStockIssueSelector1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ucDateSelector1
            // 
            resources.ApplyResources(this.ucDateSelector1, "ucDateSelector1");
            this.ucDateSelector1.Name = "ucDateSelector1";
            // 
            // simpleButtonAdvanceSearch
            // 
            resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
            this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
            this.simpleButtonAdvanceSearch.Click += new System.EventHandler(this.simpleButtonAdvanceSearch_Click);
            // 
            // gbReportOption
            // 
            resources.ApplyResources(this.gbReportOption, "gbReportOption");
            this.gbReportOption.Controls.Add(this.label7);
            this.gbReportOption.Controls.Add(this.cbEditGroupBy);
            this.gbReportOption.Controls.Add(this.cbEditSortBy);
            this.gbReportOption.Controls.Add(this.chkEditShowCriteria);
            this.gbReportOption.Controls.Add(this.label8);
            this.gbReportOption.Name = "gbReportOption";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cbEditGroupBy
            // 
            resources.ApplyResources(this.cbEditGroupBy, "cbEditGroupBy");
            this.cbEditGroupBy.Name = "cbEditGroupBy";
            this.cbEditGroupBy.Properties.AccessibleDescription = resources.GetString("cbEditGroupBy.Properties.AccessibleDescription");
            this.cbEditGroupBy.Properties.AccessibleName = resources.GetString("cbEditGroupBy.Properties.AccessibleName");
            this.cbEditGroupBy.Properties.AutoHeight = ((bool)(resources.GetObject("cbEditGroupBy.Properties.AutoHeight")));
            this.cbEditGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditGroupBy.Properties.Buttons"))))});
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
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditSortBy.Properties.Buttons"))))});
            this.cbEditSortBy.Properties.NullValuePrompt = resources.GetString("cbEditSortBy.Properties.NullValuePrompt");
            this.cbEditSortBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbEditSortBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cbEditSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditSortBy.SelectedIndexChanged += new System.EventHandler(this.cbEditSortBy_SelectedIndexChanged);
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
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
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
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.stockIssueGrid1);
            this.tabPage1.Controls.Add(this.ucSearchResult1);
            this.tabPage1.Name = "tabPage1";
            // 
            // stockIssueGrid1
            // 
            resources.ApplyResources(this.stockIssueGrid1, "stockIssueGrid1");
            this.stockIssueGrid1.Name = "stockIssueGrid1";
            this.stockIssueGrid1.ShowTickColumn = true;
            this.stockIssueGrid1.TickColumnFieldName = "ToBeUpdate";
            this.stockIssueGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.stockIssueGrid_DrawGroupPanelEvent);
            // 
            // ucSearchResult1
            // 
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucSearchResult1.Appearance.Image")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            this.ucSearchResult1.ClearAllUncheckRecords = false;
            this.ucSearchResult1.KeepSearchResult = true;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.memoEdit_Criteria);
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
            // panel_Center
            // 
            resources.ApplyResources(this.panel_Center, "panel_Center");
            this.panel_Center.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel_Center.Controls.Add(this.tabControl1);
            this.panel_Center.Name = "panel_Center";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.printButton1);
            this.panelControl1.Controls.Add(this.previewButton1);
            this.panelControl1.Controls.Add(this.sbtnToggleOptions);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.sbtnInquiry);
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
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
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
            this.panelHeader1.HelpTopicId = "Stock_Issue.htm#stk028";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormStockIssuePrintListing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panel_Center);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormStockIssuePrintListing";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormStockIssueList_Closing);
            this.Load += new System.EventHandler(this.FormSIPrintSearch_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStockIssuePrintSearch_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            this.panelCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditReportType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox_SearchCriteria)).EndInit();
            this.groupBox_SearchCriteria.ResumeLayout(false);
            this.groupBox_SearchCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).EndInit();
            this.gbReportOption.ResumeLayout(false);
            this.gbReportOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel_Center)).EndInit();
            this.panel_Center.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
