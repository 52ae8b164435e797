/*
 * Runs a window that finds stock write-off documents and previews or prints them, either as full
 * documents or as one listing. The constructor loads the saved reporting criteria, binds one
 * DataTable to the grid and fills the combo boxes, whose change handlers copy each choice back
 * into that criteria object. An inquiry fills the table through StockWriteOffCommand and makes
 * sure it has a boolean ToBeUpdate tick column. The preview and print handlers turn the ticked
 * rows into a DocKey string, check access rights and hand the command's report data source to
 * ReportTool. Script hooks OnFormInitialize and OnFormInquiry get event args that expose the
 * form's command, panels, grid and DBSetting.
 */
namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
    #region User Namespace

    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using CYDETOR.Data;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.CommonAccounting;
    using CYDETOR.TelroNex.Data;
    using CYDETOR.TelroNex.FilterUI;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.Localization;
    using CYDETOR.XtraUtils;
    using CYDETOR.Application;
    using CYDETOR.Misc;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    #endregion

    /// <summary>
    /// A form that lists write-off documents with a tick column, and previews or prints the ticked
    /// ones in the report style picked in cbEditReportType.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockWriteOffPrintListing : DevExpress.XtraEditors.XtraForm
    {
        #region FormEventArgs
        /// <summary>
        /// Base argument object passed to the script methods. Each property reads the form's live
        /// field when it is called, so a script sees the current command, controls and DBSetting
        /// rather than copies taken when the args were built.
        /// </summary>
        public class FormEventArgs
        {
            /// <summary>
            /// The form whose private members the properties below expose; set once by the
            /// constructor.
            /// </summary>
            private FormStockWriteOffPrintListing myForm;
            public FormEventArgs(FormStockWriteOffPrintListing form)
            {
                myForm = form;
            }

            public StockWriteOffCommand Command
            {
                get { return myForm.myCommand; }
            }

            public DevExpress.XtraEditors.PanelControl PanelCriteria
            {
                get { return myForm.panelCriteria; }
            }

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
                get { return myForm.stockWriteOffGrid1.GridControl; }
            }

            public FormStockWriteOffPrintListing Form
            {
                get { return myForm; }
            }

            public CYDETOR.Data.DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        /// <summary>
        /// Argument passed to the OnFormInitialize script method when the form loads; it adds
        /// nothing to the base members.
        /// </summary>
        public class FormInitializeEventArgs : FormStockWriteOffPrintListing.FormEventArgs
        {
            public FormInitializeEventArgs(FormStockWriteOffPrintListing form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Argument passed to the OnFormInquiry script method after a basic or advanced search,
        /// carrying the table that the search filled.
        /// </summary>
        public class FormInquiryEventArgs : FormStockWriteOffPrintListing.FormEventArgs
        {
            /// <summary>
            /// The same DataTable instance the grid is bound to, not a separate result set.
            /// </summary>
            private System.Data.DataTable myResultTable;
            public FormInquiryEventArgs(FormStockWriteOffPrintListing form, System.Data.DataTable resultTable)
                : base(form)
            {
                myResultTable = resultTable;
            }

            public System.Data.DataTable ResultTable { get { return myResultTable; } }
        }
        #endregion
        #region Field
        /// <summary>
        /// Static, so one value is shared by every instance of this form; ColumnName returns it.
        /// </summary>
        public static string myColumnName;
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Grid data source and search target; it is created once, and every search refills this
        /// same instance.
        /// </summary>
        private System.Data.DataTable myDataTable;
        private StockWriteOffCommand myCommand;
        /// <summary>
        /// Created on the first advanced search and then kept, so the advanced search dialog
        /// reopens with the last entries.
        /// </summary>
        private AdvancedStockWriteOffCriteria myCriteria;
        /// <summary>
        /// Set while a search runs so that a second BasicSearch call during that time returns at
        /// once.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Null until GetSelectedDocKeys fills it from the ticked rows; SelectedDocKeys and
        /// SelectedDocKeysInString read it.
        /// </summary>
        private long[] mySelectedDocKeylist;
        /// <summary>
        /// Holds the group-by, sort-by, cancelled-document, show-criteria and report-type choices,
        /// plus the date and document filters; it is loaded from and saved to the same setting
        /// name.
        /// </summary>
        private StockWriteOffReportingCriteria myReportingCriteria;
        private ScriptObject myScriptObject;
        private MouseDownHelper myMouseDownHelper;
        protected UserAuthentication myUserAuthentication;
        /// <summary>
        /// Order matters: index 0 is the document style and index 1 is the listing style, and the
        /// preview, print and report-type handlers branch on these indexes.
        /// </summary>
        private string[] myDocumentStyleOptions =
           new string[]{
            CYDETOR.Localization.Localizer.GetString(StockStringId.BatchPrintStockWriteOff),
            CYDETOR.Localization.Localizer.GetString(StockStringId.PrintStockWriteOffListing)};
        #endregion

        #region Controls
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
        private CYDETOR.TelroNex.FilterUI.UCStockWriteOffSelector ucStockWriteOffSelector1;
        private DevExpress.XtraEditors.ComboBoxEdit cbCancelledOption;
        private DevExpress.XtraEditors.GroupControl gbReportOption;
        private DevExpress.XtraEditors.CheckEdit chkEditShowCriteria;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private StockWriteOffGrid stockWriteOffGrid1;
        #endregion

        #region Properties
        public System.Data.DataTable MasterDataTable { get { return myDataTable; } }
        public long[] SelectedDocKeys { get { return mySelectedDocKeylist; } }
        /// <summary>
        /// Uses GenerateDocNosToString, which commits grid edits and, when nothing is ticked, shows
        /// a message and yields null.
        /// </summary>
        public string SelectedDocNosInString { get { return GenerateDocNosToString(); } }
        /// <summary>
        /// Precondition: mySelectedDocKeylist must already be set by GetSelectedDocKeys, because
        /// the ArrayList constructor throws on a null collection.
        /// </summary>
        public string SelectedDocKeysInString { get { return StringHelper.ArrayListToCommaString(new ArrayList(mySelectedDocKeylist)); } }
        public string ColumnName { get { return myColumnName; } }

        public StockWriteOffReportingCriteria StockWriteOffReportingCriteria
        {
            get { return myReportingCriteria; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The order of steps matters: the grid is initialized before the table is bound to it, and
        /// LoadCriteria runs before InitUserControls because the selectors are given the DateFilter
        /// and DocumentFilter of the criteria it loads.
        /// </summary>
        public FormStockWriteOffPrintListing(DBSetting dbSetting)
        {
            InitializeComponent();
            FormUtils.AfterInitializeComponent(this);
            // The script object is the target of the OnFormInitialize and OnFormInquiry calls made
            // later.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "StockWriteOffListing");
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            myCommand = StockWriteOffCommand.Create(this.myDBSetting);
            myDataTable = new DataTable();
            this.stockWriteOffGrid1.Initialize(myDBSetting);
            this.stockWriteOffGrid1.DataSource = this.myDataTable;

            // LoadCriteria runs before the combo items are added below, so its EditValue and
            // SelectedIndex assignments act on combos that are still empty.
            LoadCriteria();
            // The search-result control is tied to the grid view and the ToBeUpdate column, which
            // is the column CheckAll ticks after a search.
            this.ucSearchResult1.Initialize(this.stockWriteOffGrid1.GridView, "ToBeUpdate");
            InitUserControls();

            // The items come from localized enum names, so a combo's SelectedIndex is cast
            // straight to the matching enum value in the change handlers.
            this.cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));
            this.cbEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingGroupByOption)));
            this.cbEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            this.cbEditReportType.Properties.Items.AddRange(this.myDocumentStyleOptions);

            // Set after the items exist; the SelectedIndexChanged handlers wired in
            // InitializeComponent copy these indexes into myReportingCriteria. Index 1 selects the
            // listing style, which also sets the caption and the ReportType of both buttons.
            this.cbCancelledOption.SelectedIndex = 2;
            this.cbEditReportType.SelectedIndex = 1;
            // Shows or hides the report design menu items according to the user's TOOLS_RPT_SHOW
            // right.
            RefreshDesignReport();

            // The helper records which mouse button went down, so GridView_DoubleClick can ignore
            // double-clicks made with other buttons.
            this.myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(this.stockWriteOffGrid1.GridView);
            this.stockWriteOffGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Stock_Write_Off.htm#stk034");

            CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "", 0, 0,
                    Localizer.GetString(StockWriteOffString.OpenedPrintStockWriteOffListingWindow, myUserAuthentication.LoginUserID),
                    "");
        }
        #endregion

        #region Method
        /// <summary>
        /// Writes the current reporting criteria under the same setting name LoadCriteria reads; it
        /// is called both from the Closing handler and from Dispose.
        /// </summary>
        private void SaveCriteria()
        {
            PersistenceUtil.SaveCriteriaData(this.myDBSetting, this.myReportingCriteria, "StockWriteOffDocumentListingReport.setting");
        }

        /// <summary>
        /// Any failure while loading is swallowed, and a missing or unreadable setting leaves fresh
        /// default criteria, so the form always opens with a non-null criteria object.
        /// </summary>
        private void LoadCriteria()
        {
            try
            {
                myReportingCriteria = (StockWriteOffReportingCriteria)PersistenceUtil.LoadCriteriaData(this.myDBSetting, "StockWriteOffDocumentListingReport.setting");
            }
            catch { }

            if (this.myReportingCriteria == null)
            {
                this.myReportingCriteria = new StockWriteOffReportingCriteria();
            }

            this.cbEditGroupBy.EditValue = this.myReportingCriteria.GroupBy;
            this.cbEditSortBy.EditValue = this.myReportingCriteria.SortBy;
            this.ucSearchResult1.KeepSearchResult = this.myReportingCriteria.KeepSearchResult;
            // The enum is cast to an int index; for example a stored value of 2 selects the third
            // cancelled-document option.
            this.cbCancelledOption.SelectedIndex = (int)this.myReportingCriteria.IsPrintCancelled;
        }

        /// <summary>
        /// Both selectors are given the filter objects held by myReportingCriteria, so their edits
        /// land in the criteria used by BasicSearch.
        /// </summary>
        private void InitUserControls()
        {
            this.ucDateSelector1.Initialize(this.myDBSetting, myReportingCriteria.DateFilter);
            this.ucStockWriteOffSelector1.Initialize(this.myDBSetting, this.myReportingCriteria.DocumentFilter);
        }

        /// <summary>
        /// Adds the tick column the grid shows. Its default value is false, so rows added later
        /// start unticked, and the name ToBeUpdate must match TickColumnFieldName, the Select
        /// filters and DataTableHelper.GetSelectedKeyArray.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn dc = new DataColumn();
            dc.DataType = typeof(bool);
            dc.AllowDBNull = true;
            dc.Caption = "Check";
            dc.ColumnName = "ToBeUpdate";
            dc.DefaultValue = false;
            myDataTable.Columns.Add(dc);
        }
        #region Search
        /// <summary>
        /// Refills myDataTable from myReportingCriteria. isSearchAll is true only from
        /// ReloadAllColumns and is passed to BuildSQLColumns together with the grid columns to pick
        /// the queried columns.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            #region FormInquiryEventArgs
            FormInquiryEventArgs e;
            #endregion
            try
            {
                // Guard against re-entry; this return leaves the method before the script hook
                // runs.
                if (myInSearch) return;
                myInSearch = true;

                // Commits any pending grid edit, then unbinds the grid so it is not bound to the
                // table while the table is refilled.
                GridViewUtils.UpdateData(this.stockWriteOffGrid1.GridView);
                this.stockWriteOffGrid1.DataSource = null;
                try
                {
                    this.stockWriteOffGrid1.GridControl.MainView.UpdateCurrentRow();
                    // Copies the keep-result choice into the criteria before the query, so the
                    // command sees the user's current choice.
                    this.myReportingCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
                    string columns = CommonFunction.BuildSQLColumns(isSearchAll, this.stockWriteOffGrid1.GridView.Columns.View);

                    this.myCommand.DocumentListingBasicSearch(this.myReportingCriteria, columns, myDataTable, "ToBeUpdate");
                    // The tick column is added only when the search did not create it, so a
                    // repeated search does not add a duplicate column.
                    if (myDataTable.Columns.IndexOf("ToBeUpdate")<0)
                    {
                        AddNewColumn();
                    }

                    // The grid is rebound only on success; when a DataAccessException is thrown,
                    // DataSource stays null, and sbtnInquiry_Click then disables the options
                    // toggle.
                    this.stockWriteOffGrid1.DataSource = this.myDataTable;
                }
                finally
                {
                    myInSearch = false;
                }
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            // The script hook runs after the search whether or not the search raised a
            // DataAccessException.
            e = new FormInquiryEventArgs(this, myDataTable);
            myScriptObject.RunMethod("OnFormInquiry",
                        new Type[] { e.GetType() },
                        new object[] { e });
        }

        /// <summary>
        /// Runs the advanced search dialog and, only when it returns OK, refills myDataTable with
        /// myCriteria and ticks every row.
        /// </summary>
        private void AdvancedSearch()
        {
            if (myCriteria == null)
            {
                myCriteria = new AdvancedStockWriteOffCriteria(myDBSetting);
            }

            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            using (FormAdvancedSearch frm = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Here the tick column is ensured before the search, unlike BasicSearch, which
                    // adds it afterwards.
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    {
                        AddNewColumn();
                    }
                    // Shows the readable form of the advanced criteria on the criteria tab.
                    this.memoEdit_Criteria.Lines = myCriteria.BuildReadableTextArray();
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    Cursor oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    myInSearch = true;
                    #region FormInquiryEventArgs
                    FormInquiryEventArgs e;
                    #endregion
                    try
                    {
                        this.myCommand.AdvanceSearch(myCriteria,
                            CommonFunction.BuildSQLColumns(false, this.stockWriteOffGrid1.GridView.Columns.View),
                            myDataTable, "ToBeUpdate");
                       
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                    finally
                    {
                        ucSearchResult1.CheckAll();
                        myInSearch = false;
                        Cursor.Current = oldCursor;
                    }
                    e = new FormInquiryEventArgs(this, myDataTable);
                    myScriptObject.RunMethod("OnFormInquiry",
                        new Type[] { e.GetType() },
                        new object[] { e });
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds a quoted list from the DocNo of each ticked row, doubling any single quote inside
        /// a number. For example, ticked rows A1 and O'K give 'A1', 'O''K'. Returns null after a
        /// message when no row is ticked.
        /// </summary>
        private string GenerateDocNosToString()
        {
            
            // Commits the current edit first, so that a tick just clicked is already in the table
            // when it is filtered.
            GridViewUtils.UpdateData(this.stockWriteOffGrid1.GridView);


            DataRow[] foundDataRows = null;
            foundDataRows = this.myDataTable.Select("ToBeUpdate = True");
            if (foundDataRows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(StockWriteOffStringId.ShowMessage_StockWriteOffNotSelected));
                // Resetting DialogResult keeps the form open if this runs from a button that has a
                // DialogResult.
                this.DialogResult = DialogResult.None;
                return null;
            }
            else
            {
                string result = "";
                foreach (DataRow foundRow in foundDataRows)
                {
                    if (result.Length != 0) result += ", ";
                    result += "'" + foundRow["DocNo"].ToString().Replace("'", "''") + "'";
                }
                return result;

            }
        }
        #endregion

        #region Event UI
        private void simpleButtonAdvanceSearch_Click(object sender, System.EventArgs e)
        {
            AdvancedSearch();
        }

        /// <summary>
        /// Saves the criteria when the window closes, so choices made in the combos come back next
        /// time.
        /// </summary>
        private void FormStockWriteOffList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveCriteria();
        }

        /// <summary>
        /// Repeats the basic search with every column requested.
        /// </summary>
        private void ReloadAllColumns(object sender, System.EventArgs e)
        {
            BasicSearch(true);
        }

        /// <summary>
        /// Refreshes the list, applies the chosen sort, ticks every row, shows the readable
        /// criteria and logs the inquiry together with that readable text.
        /// </summary>
        private void sbtnInquiry_Click(object sender, System.EventArgs e)
        {
            BasicSearch(false);
            
            // SortByOption is skipped while no sort option is shown, because a SelectedIndex of -1
            // would match no column.
            if (cbEditSortBy.Text !="")
            {
                SortByOption();
            }
            ucSearchResult1.CheckAll();
            this.memoEdit_Criteria.Lines = this.myReportingCriteria.ReadableTextArray;
            // DataSource is null only when BasicSearch failed, so the options toggle is usable
            // only after a search that worked.
            this.sbtnToggleOptions.Enabled = this.stockWriteOffGrid1.DataSource != null;
            this.stockWriteOffGrid1.GridControl.Focus();

            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                Localizer.GetString(StockWriteOffString.InquiredPrintStockWriteOffListing, myUserAuthentication.LoginUserID),
                myReportingCriteria.ReadableText);
        }
        #region Report Columns OnEvent
        private void cbEditGroupBy_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.myReportingCriteria != null)
            {
                // The index is cast to ListingGroupByOption, which relies on the items being added
                // in enum order.
                myReportingCriteria.GroupBy = (ListingGroupByOption)cbEditGroupBy.SelectedIndex;
            }
        }

        private void cbEditSortBy_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.myReportingCriteria == null) return;

            // The criteria is written only when the value changes, and the grid is sorted again
            // even when it does not.
            if (myReportingCriteria.SortBy != (ListingSortByOption)this.cbEditSortBy.SelectedIndex)
            {
                myReportingCriteria.SortBy = (ListingSortByOption)this.cbEditSortBy.SelectedIndex;
            }

            if (cbEditSortBy.Text != "")
            {
                SortByOption();
            }

        }

        /// <summary>
        /// Index 0 gives the document report and any other index gives the listing report; both
        /// buttons get the same ReportType and DBSetting, and the caption is formatted with the
        /// chosen text. There is no null check, so this needs myReportingCriteria to be loaded
        /// before the index is first set.
        /// </summary>
        private void cbEditReportType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            myReportingCriteria.ReportTypeOption = cbEditReportType.SelectedIndex;
            this.Text = Localizer.GetString(StockWriteOffStringId.Code_PrintStockWriteOff, this.cbEditReportType.Text);

            if (this.cbEditReportType.SelectedIndex == 0)
            {
                this.previewButton.ReportType = "Stock Write Off Document";
                this.previewButton.SetDBSetting(myDBSetting);
                this.printButton.ReportType = "Stock Write Off Document";
                this.printButton.SetDBSetting(myDBSetting);
            }
            else
            {
                this.previewButton.ReportType = "Stock Write Off Listing";
                this.previewButton.SetDBSetting(myDBSetting);
                this.printButton.ReportType = "Stock Write Off Listing";
                this.printButton.SetDBSetting(myDBSetting);
            }
        }

        private void cbCancelledOption_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.myReportingCriteria != null)
            {
                myReportingCriteria.IsPrintCancelled = (CancelledDocumentOption)this.cbCancelledOption.SelectedIndex;
            }
        }

        private void chkEditShowCriteria_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.myReportingCriteria != null)
            {
                myReportingCriteria.IsShowCriteria = this.chkEditShowCriteria.Checked;
            }
        }

        /// <summary>
        /// When more than one row is selected, each selected row is ticked. A single selection or
        /// none returns, so clicking one row does not tick it. Ticks are only ever set here, never
        /// cleared.
        /// </summary>
        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView1 = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            int[] rowHandles = gridView1.GetSelectedRows();
            if (rowHandles == null || rowHandles.Length == 0 || rowHandles.Length == 1)
                return;

            for (int i = 0; i < rowHandles.Length; i++)
            {
                gridView1.GetDataRow(rowHandles[i])["ToBeUpdate"] = true;
            }
        }
        #endregion
        #endregion

        #region Local Function
        /// <summary>
        /// Returns the DocKey string for the ticked rows, or an empty string when no row has focus
        /// or no row is ticked. As a side effect it refreshes mySelectedDocKeylist.
        /// </summary>
        private string GetSelectedDocKeys()
        {
            GridViewUtils.UpdateData(this.stockWriteOffGrid1.GridView);

            // An empty grid has no valid focused row, and the table is then not searched for
            // ticked rows.
            if (this.stockWriteOffGrid1.GridView.FocusedRowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
            {
                if (myDataTable.Select("ToBeUpdate = True").Length == 0) return "";
                
                this.mySelectedDocKeylist = DataTableHelper.GetSelectedKeyArray("ToBeUpdate", "DocKey", this.myDataTable);

                return this.SelectedDocKeysInString;
            }
            else
            {
                return "";
            }
           
        }


        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            this.panelCriteria.Visible = !this.panelCriteria.Visible;
            if (this.panelCriteria.Visible)
            {
                this.sbtnToggleOptions.Text = CYDETOR.Localization.Localizer.GetString(StockWriteOffStringId.Code_HideOptions);
            }
            else
            {
                this.sbtnToggleOptions.Text = CYDETOR.Localization.Localizer.GetString(StockWriteOffStringId.Code_ShowOptions);
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormStockWriteOffPrintSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (this.sbtnInquiry.Enabled) this.sbtnInquiry.PerformClick();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (this.previewButton.Enabled) this.previewButton.PerformClick();
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (this.printButton.Enabled) this.printButton.PerformClick();
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (this.sbtnToggleOptions.Enabled) this.sbtnToggleOptions.PerformClick();
            }
        }

        /// <summary>
        /// Previews the ticked documents. An empty key string stops with a message; otherwise the
        /// report type picks the access rights, the data source and the report name.
        /// </summary>
        private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {

            string docKeys = GetSelectedDocKeys();
            if (docKeys.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(StockWriteOffStringId.ShowMessage_StockWriteOffNotSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            if (this.cbEditReportType.SelectedIndex == 0)
            {
                // The document style needs STK_WOFF_DOC_REPORT_PREVIEW before anything else is
                // checked.
                if (!this.myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_DOC_REPORT_PREVIEW", this)) return;
                // When the printed-document policy is on, each ticked row that has already been
                // printed (print count above zero) also needs STK_WOFF_PRINTED_PREVIEW, and the
                // first refusal cancels the whole preview.
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (DataRow foundRow in this.myDataTable.Select("ToBeUpdate = True"))
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "WOFF",
                        CYDETOR.Data.Convert.ToInt64(foundRow["DocKey"])) > 0)
                        {
                            if (!this.myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_PREVIEW", this,
                                Localizer.GetString(StockStringId.NoPermissionToPreviewPrintedDocument, foundRow["DocNo"].ToString())))
                                return;
                        }
                    }
                }

                // The two code strings name the rights tied to printing and exporting from the
                // preview. UpdatePrintCountTableName and the two check handlers are set only for
                // the document style.
                ReportInfo reportInfo = new ReportInfo(
                    Localizer.GetString(StockWriteOffString.BatchPrintStockWriteOff),
                    "STK_WOFF_DOC_REPORT_PRINT",
                    "STK_WOFF_DOC_REPORT_EXPORT",
                    this.myReportingCriteria.ReadableText);
                reportInfo.UpdatePrintCountTableName = "WOFF";
                reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Stock Write Off Document",
                    this.myCommand.GetReportDataSource(docKeys), myDBSetting, e.DefaultReport, false, this.myCommand.ReportOption, reportInfo);

            }
            else if (this.cbEditReportType.SelectedIndex == 1)
            {
                if (!this.myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_LISTING_REPORT_PREVIEW", this)) return;

                ReportInfo reportInfo = new ReportInfo(
                    Localizer.GetString(StockWriteOffString.PrintStockWriteOffListing),
                    "STK_WOFF_LISTING_REPORT_PRINT",
                    "STK_WOFF_LISTING_REPORT_EXPORT",
                    this.myReportingCriteria.ReadableText);

                CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Stock Write Off Listing",
                    this.myCommand.GetDocumentListingReportDataSource(docKeys, this.StockWriteOffReportingCriteria), myDBSetting, e.DefaultReport, false,
                        this.myCommand.ReportOption, reportInfo);
            }
        }

        /// <summary>
        /// Handler for printing from the document-style preview. It returns false at the first
        /// already printed ticked document the user may not print, and true when the policy is off,
        /// nothing is ticked or every check passes.
        /// </summary>
        private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            // The ticked rows are read again at the time of the call, so ticks changed since the
            // preview opened are what get checked.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (DataRow foundRow in this.myDataTable.Select("ToBeUpdate = True"))
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "WOFF",
                    CYDETOR.Data.Convert.ToInt64(foundRow["DocKey"])) > 0)
                    {
                        if (!this.myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_PRINT", this,
                            Localizer.GetString(StockStringId.NoPermissionToPrintPrintedDocument, foundRow["DocNo"].ToString())))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same check as CheckBeforePrint for exporting, using the STK_WOFF_PRINTED_EXPORT right
        /// and its own message.
        /// </summary>
        private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (DataRow foundRow in this.myDataTable.Select("ToBeUpdate = True"))
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "WOFF",
                    CYDETOR.Data.Convert.ToInt64(foundRow["DocKey"])) > 0)
                    {
                        if (!this.myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_EXPORT", this,
                            Localizer.GetString(StockStringId.NoPermissionToExportPrintedDocument, foundRow["DocNo"].ToString())))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Prints without a preview, with the same selection, rights and printed-document checks as
        /// previewButton_Preview but with the print rights. The document style sets
        /// UpdatePrintCountTableName to WOFF, and neither style registers the check handlers.
        /// </summary>
        private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            string docKeys = GetSelectedDocKeys();
            if (docKeys.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(StockWriteOffStringId.ShowMessage_StockWriteOffNotSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            if (this.cbEditReportType.SelectedIndex == 0)
            {
                if (!this.myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_DOC_REPORT_PRINT", this)) return;
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (DataRow foundRow in this.myDataTable.Select("ToBeUpdate = True"))
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "WOFF",
                            CYDETOR.Data.Convert.ToInt64(foundRow["DocKey"])) > 0)
                        {
                            if (!this.myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_PRINT", this,
                                Localizer.GetString(StockStringId.NoPermissionToPrintPrintedDocument, foundRow["DocNo"].ToString())))
                                return;
                        }
                    }
                }

                ReportInfo reportInfo = new ReportInfo(
                    Localizer.GetString(StockWriteOffString.BatchPrintStockWriteOff),
                    "STK_WOFF_DOC_REPORT_PRINT",
                    "STK_WOFF_DOC_REPORT_EXPORT",
                    this.myReportingCriteria.ReadableText);
                reportInfo.UpdatePrintCountTableName = "WOFF";
                CYDETOR.TelroNex.Report.ReportTool.PrintReport("Stock Write Off Document",
                    this.myCommand.GetReportDataSource(docKeys), myDBSetting, e.DefaultReport, this.myCommand.ReportOption, reportInfo);

            }
            else if (this.cbEditReportType.SelectedIndex == 1)
            {
                if (!this.myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_LISTING_REPORT_PRINT", this)) return;

                ReportInfo reportInfo = new ReportInfo(
                    Localizer.GetString(StockWriteOffString.PrintStockWriteOffListing),
                    "STK_WOFF_LISTING_REPORT_PRINT",
                    "STK_WOFF_LISTING_REPORT_EXPORT",
                    this.myReportingCriteria.ReadableText);

                CYDETOR.TelroNex.Report.ReportTool.PrintReport("Stock Write Off Listing",
                    this.myCommand.GetDocumentListingReportDataSource(docKeys, this.StockWriteOffReportingCriteria), myDBSetting, e.DefaultReport,
                        this.myCommand.ReportOption, reportInfo);
            }
        }

        private void barBtnDesignDocumentStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Stock Write Off Document", myDBSetting);
        }

        private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Stock Write Off Listing", myDBSetting);
        }

        /// <summary>
        /// Hides both report design menu items for users without the TOOLS_RPT_SHOW right and shows
        /// them otherwise; it is public and virtual and is first called from the constructor.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            Boolean isResportDesign = this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignDocumentStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(isResportDesign);
            this.barBtnDesignListingStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(isResportDesign);
        }

        #endregion

        #region ReportOperation
        /// <summary>
        /// Gives ascending order to the column at the sort option's index and clears the sort on
        /// the other one. For example, index 1 sorts DocDate ascending and removes the sort from
        /// DocNo.
        /// </summary>
        private void SortByOption()
        {
            ListingSortByOption currentSortBy = (ListingSortByOption)cbEditSortBy.SelectedIndex;
            string[] columnNames = new string[] { "DocNo", "DocDate"};
            for (int i = 0; i < columnNames.Length;i++ )
            {
                string columnName = columnNames[i];
                this.stockWriteOffGrid1.GridView.Columns[columnName].SortOrder = (i == (int)currentSortBy) ?
                    DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.None;
            }    
        }
        #endregion

        /// <summary>
        /// Runs the OnFormInitialize script hook once the form has loaded, after the constructor
        /// has set up all controls.
        /// </summary>
        private void FormSWOPrintSearch_Load(object sender, System.EventArgs e)
        {
            FormInitialize();
        }

        private void FormInitialize()
        {
            #region FormInitializeEventArgs
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            #endregion
            myScriptObject.RunMethod("OnFormInitialize",
                        new Type[] { args.GetType() },
                        new object[] { args });
        }

        /// <summary>
        /// Opens the document only for a left-button double-click inside a data row, and only when
        /// the user has the SYS_BHV_DRILLDOWN right.
        /// </summary>
        private void GridView_DoubleClick(object sender, System.EventArgs e)
        {
            if (!this.myMouseDownHelper.IsLeftMouseDown) return;
            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow
                 && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        /// <summary>
        /// Reads the focused row of the view that currently has focus; when no row is found nothing
        /// opens, otherwise the row's DocKey is opened as document class WO.
        /// </summary>
        private void GoToDocument()
        {
            ColumnView detailView = (ColumnView)this.stockWriteOffGrid1.GridControl.FocusedView;
            DataRow currentRow = detailView.GetDataRow(detailView.FocusedRowHandle);
            if (currentRow != null)
            {
                string documentClass = "WO";
                long key = CYDETOR.Data.Convert.ToInt64(currentRow["DocKey"]);
                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, documentClass, key);
            }
        }

        /// <summary>
        /// Delegates drawing of the grid's group panel text to CommonGridViewHelper.
        /// </summary>
        private void stockWriteOffGrid_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, this.myDBSetting);
        }


        /// <summary>
        /// Saves the criteria again on dispose, so the settings are written even when the form is
        /// disposed without the Closing event.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.SaveCriteria();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the layout from localized resources and wires the handlers. Among them:
        /// ShowTickColumn bound to ToBeUpdate, KeyPreview so F6 to F9 reach the form's KeyDown
        /// handler, sbtnClose as CancelButton, and the Closing, Load and KeyDown form events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockWriteOffPrintListing));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.cbEditReportType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox_SearchCriteria = new DevExpress.XtraEditors.GroupControl();
            this.cbCancelledOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ucStockWriteOffSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockWriteOffSelector();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ucDateSelector1 = new CYDETOR.TelroNex.FilterUI.UCDateSelector();
            this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
            this.gbReportOption = new DevExpress.XtraEditors.GroupControl();
            this.label7 = new System.Windows.Forms.Label();
            this.chkEditShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.cbEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.stockWriteOffGrid1 = new StockWriteOffGrid();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.tabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit_Criteria = new DevExpress.XtraEditors.MemoEdit();
            this.panel_Center = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).BeginInit();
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

            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.cbEditReportType);
            this.panelCriteria.Controls.Add(this.label9);
            this.panelCriteria.Controls.Add(this.groupBox_SearchCriteria);
            this.panelCriteria.Controls.Add(this.gbReportOption);
            this.panelCriteria.Name = "panelCriteria";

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

            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";

            resources.ApplyResources(this.groupBox_SearchCriteria, "groupBox_SearchCriteria");
            this.groupBox_SearchCriteria.Controls.Add(this.cbCancelledOption);
            this.groupBox_SearchCriteria.Controls.Add(this.ucStockWriteOffSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.label4);
            this.groupBox_SearchCriteria.Controls.Add(this.label6);
            this.groupBox_SearchCriteria.Controls.Add(this.label3);
            this.groupBox_SearchCriteria.Controls.Add(this.ucDateSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.simpleButtonAdvanceSearch);
            this.groupBox_SearchCriteria.Name = "groupBox_SearchCriteria";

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

            resources.ApplyResources(this.ucStockWriteOffSelector1, "ucStockWriteOffSelector1");
            this.ucStockWriteOffSelector1.Name = "ucStockWriteOffSelector1";

            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";

            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";

            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";

            resources.ApplyResources(this.ucDateSelector1, "ucDateSelector1");
            this.ucDateSelector1.Name = "ucDateSelector1";

            resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
            this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
            this.simpleButtonAdvanceSearch.Click += new System.EventHandler(this.simpleButtonAdvanceSearch_Click);

            resources.ApplyResources(this.gbReportOption, "gbReportOption");
            this.gbReportOption.Controls.Add(this.label7);
            this.gbReportOption.Controls.Add(this.chkEditShowCriteria);
            this.gbReportOption.Controls.Add(this.cbEditSortBy);
            this.gbReportOption.Controls.Add(this.cbEditGroupBy);
            this.gbReportOption.Controls.Add(this.label8);
            this.gbReportOption.Name = "gbReportOption";

            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";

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

            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";

            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPage1;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                this.tabPage1,
                this.tabPage2});

            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.stockWriteOffGrid1);
            this.tabPage1.Controls.Add(this.ucSearchResult1);
            this.tabPage1.Name = "tabPage1";

            resources.ApplyResources(this.stockWriteOffGrid1, "stockWriteOffGrid1");
            this.stockWriteOffGrid1.Name = "stockWriteOffGrid1";
            this.stockWriteOffGrid1.ShowTickColumn = true;
            this.stockWriteOffGrid1.TickColumnFieldName = "ToBeUpdate";
            this.stockWriteOffGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.stockWriteOffGrid_DrawGroupPanelEvent);

            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucSearchResult1.Appearance.Image")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            this.ucSearchResult1.KeepSearchResult = true;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";

            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.memoEdit_Criteria);
            this.tabPage2.Name = "tabPage2";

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

            resources.ApplyResources(this.panel_Center, "panel_Center");
            this.panel_Center.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel_Center.Controls.Add(this.tabControl1);
            this.panel_Center.Name = "panel_Center";

            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.printButton);
            this.panelControl1.Controls.Add(this.previewButton);
            this.panelControl1.Controls.Add(this.sbtnToggleOptions);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.sbtnInquiry);
            this.panelControl1.Name = "panelControl1";

            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.ReportType = "";
            this.printButton.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);

            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.ReportType = "";
            this.previewButton.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);

            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);

            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);

            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);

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

            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");

            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignDocumentStyleReport),
                new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";

            resources.ApplyResources(this.barBtnDesignDocumentStyleReport, "barBtnDesignDocumentStyleReport");
            this.barBtnDesignDocumentStyleReport.Id = 1;
            this.barBtnDesignDocumentStyleReport.Name = "barBtnDesignDocumentStyleReport";
            this.barBtnDesignDocumentStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignDocumentStyleReport_ItemClick);

            resources.ApplyResources(this.barBtnDesignListingStyleReport, "barBtnDesignListingStyleReport");
            this.barBtnDesignListingStyleReport.Id = 2;
            this.barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
            this.barBtnDesignListingStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignListingStyleReport_ItemClick);

            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;

            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;

            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;

            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;

            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "Stock_Write_Off.htm#stk034";
            this.panelHeader1.Name = "panelHeader1";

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
            this.Name = "FormStockWriteOffPrintListing";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormStockWriteOffList_Closing);
            this.Load += new System.EventHandler(this.FormSWOPrintSearch_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStockWriteOffPrintSearch_KeyDown);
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
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).EndInit();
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
