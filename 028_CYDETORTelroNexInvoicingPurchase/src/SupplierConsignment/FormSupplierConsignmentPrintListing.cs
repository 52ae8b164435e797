/*
 * Runs a print window for supplier consignment documents. The user sets filters, runs a basic or
 * advanced search into one shared DataTable shown in a grid, ticks rows through its ToBeUpdate
 * column, and then previews or prints either a per-document report or a listing report of the
 * ticked rows. The criteria object is loaded from a settings file while the form is built, kept in
 * step by the combo and check box handlers, and saved again on closing and on disposal. Preview
 * and print reuse the last fetched report data while the ticked keys and report options stay the
 * same, and each search empties that memory so the next report fetches afresh. Scripts are called
 * at load and after each search with argument objects that expose the form's panels, grid, report
 * command and result table, and the criteria area is laid out again whenever the licensed modules
 * change.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Report;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.Misc;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
using Convert = CYDETOR.Data.Convert;

using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    /// <summary>
    /// Form that joins the filter selectors, the consignment grid, the preview and print buttons
    /// and the report designer menu. Its state is spread over the criteria object, the shared
    /// DataTable and a small cache of the last report data source.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormSupplierConsignmentPrintListing : DevExpress.XtraEditors.XtraForm
    {
        public static string myColumnName;

        /// <summary>
        /// Connection settings passed to every selector, report call, access check and policy
        /// lookup on this form.
        /// </summary>
        CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// The one table behind the grid, filled in place by both search paths; script handlers
        /// receive this same instance, so what they change shows in the grid.
        /// </summary>
        DataTable myDataTable;

        /// <summary>
        /// Builds the search queries and report data sources; it is created from the connection
        /// settings in the constructor and exposed to scripts through FormEventArgs.Command.
        /// </summary>
        SupplierConsignmentListingReport myReportCommand;
        /// <summary>
        /// Advanced search criteria, created lazily on the first advanced search and then reused,
        /// so reopening the dialog starts from the previous choices.
        /// </summary>
        AdvancedSupplierConsignmentCriteria myCriteria;

        /// <summary>
        /// Re-entrancy flag: BasicSearch returns at once while it is set, and both search paths
        /// clear it in their finally blocks.
        /// </summary>
        bool myInSearch;

        /// <summary>
        /// Criteria edited by the selectors and combos and persisted between sessions; it is never
        /// null after LoadCriteria has run.
        /// </summary>
        SupplierConsignmentReportingCriteria myReportingCriteria;

        /// <summary>
        /// Becomes true once the grid asks to reload all columns and then stays true, so every
        /// later inquiry asks for the full column list.
        /// </summary>
        bool myLoadAllColumns;

        /// <summary>
        /// Cache of the last report data source, reused by preview and print while oldDocKeyList
        /// and the other old* fields still match the current choices.
        /// </summary>
        object oldDataSource = new object();
        /// <summary>
        /// DocKey values, as strings, of the rows ticked when oldDataSource was fetched; each
        /// search replaces it with an empty list to force a new fetch.
        /// </summary>
        ArrayList oldDocKeyList = new ArrayList();

        /// <summary>
        /// Listing options in force when oldDataSource was fetched; the listing-style cache is
        /// reused only while group by, sort by and show-criteria all still match these.
        /// </summary>
        SupplierConsignmentListingGroupByOption oldGroupBy;
        ListingSortByOption oldSortBy;
        /// <summary>
        /// 0 when the cached data is for the document report, 1 when it is for the listing report;
        /// a report of the other kind always fetches again.
        /// </summary>
        int oldReportType;
        bool oldShowCriteria;

        /// <summary>
        /// Read from the system option policy in RefreshDesignReport; when true the location
        /// selector is fixed to the user's main location.
        /// </summary>
        bool myFilterByLocation;

        CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Set only when an advanced search is confirmed with OK and set to null again by each
        /// basic search, so the listing report gets the advanced criteria only after an advanced
        /// search.
        /// </summary>
        AdvancedSupplierConsignmentCriteria myAdvancedCriteria;
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Argument object handed to the script methods; it gives scripts read access to the form,
        /// its report command, connection settings, criteria and button panels, tab control and
        /// grid control.
        /// </summary>
        public class FormEventArgs
        {
            FormSupplierConsignmentPrintListing myForm;

            public FormEventArgs(FormSupplierConsignmentPrintListing form)
            {
                myForm = form;
            }

            public SupplierConsignmentListingReport Command
            {
                get { return myForm.myReportCommand; }
            }

            public DevExpress.XtraEditors.PanelControl PanelCriteria
            {
                get { return myForm.panelCriteria; }
            }

            public DevExpress.XtraEditors.PanelControl PanelButtons
            {
                get { return myForm.panelButtons; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myForm.tabControl1; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myForm.supplierConsignmentGrid.GridControl; }
            }

            public FormSupplierConsignmentPrintListing Form
            {
                get { return myForm; }
            }
            public CYDETOR.Data.DBSetting DBSetting
            {
                get
                {
                    return myForm.myDBSetting;
                }
            }
        }

        /// <summary>
        /// Passed to the script's OnFormInitialize method from the Load handler, after the module
        /// layout is applied.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormSupplierConsignmentPrintListing form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to the script's OnFormInquiry method after a search; ResultTable is the form's
        /// own DataTable, not a copy.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            DataTable myResultTable;

            public FormInquiryEventArgs(FormSupplierConsignmentPrintListing form, DataTable resultTable)
                : base(form)
            {
                myResultTable = resultTable;
            }

            public DataTable ResultTable
            {
                get { return myResultTable; }
            }
        }

        /// <summary>
        /// Builds the form in an order the later steps rely on: combo items are added before
        /// LoadCriteria sets their indices, the DataTable is bound before searches fill it, and
        /// LoadCriteria runs before InitUserControls because the selectors are handed filters taken
        /// from the loaded criteria.
        /// </summary>
        public FormSupplierConsignmentPrintListing(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "SupplierConsignmentListing");
            myReportCommand = SupplierConsignmentListingReport.Create(dbSetting);
            this.myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            // The combo items are the localized enum names, and the handlers later cast the
            // selected index straight back to the enum, so an item's position must equal its enum
            // value.
            cbEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SupplierConsignmentListingGroupByOption)));
            cbEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            cbEditReportType.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SupplierConsignmentReportTypeOption)));
            cbCancelledStatus.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));

            // Starts the grid's table with three string columns; the search calls later fill the
            // same table, and the ToBeUpdate tick column is added only after a search if it is
            // still missing.
            this.myDataTable = new DataTable();
            this.myDataTable.Columns.Add("ToDocType", typeof(string));
            this.myDataTable.Columns.Add("ToDocNo", typeof(string));
            this.myDataTable.Columns.Add("ToDocDate", typeof(string));

            this.supplierConsignmentGrid.Initialize(myDBSetting);
            this.supplierConsignmentGrid.DataSource = myDataTable;
            LoadCriteria();

            // Ties the search-result control to the grid view and to the ToBeUpdate column, the
            // same column its CheckAll calls tick.
            ucSearchResult1.Initialize(supplierConsignmentGrid.GridView, "ToBeUpdate");
            this.Tag = EnterKeyMessageFilter.NoFilter;

            InitUserControls();

            // Setting index 1 fires cbEditReportType_SelectedIndexChanged, which points the
            // preview and print buttons at the listing report; this works because LoadCriteria has
            // already created the criteria.
            cbEditReportType.SelectedIndex = 1;
            // Applies access rights and the location policy once now; the listener added below
            // calls it again whenever access rights change.
            RefreshDesignReport();
            myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
            myMouseDownHelper.Init(supplierConsignmentGrid.GridView);
            // Double-click opens the focused document, subject to the checks in
            // GridView_DoubleClick; myMouseDownHelper must be set up first because that handler
            // reads it.
            supplierConsignmentGrid.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Consignment2.htm");
            // Records in the activity stream that this window was opened by the logged-in user.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(SupplierConsignmentString.OpenedPrintSupplierConsignmentListingWindow, myUserAuthentication.LoginUserID), "");
        }

        private void SaveCriteria()
        {
            // Writes the whole criteria object, filters and report options included, to the named
            // setting file; it is called both from the Closing handler and from Dispose.
            PersistenceUtil.SaveCriteriaData(myDBSetting, myReportingCriteria, "SupplierConsignmentDocumentListingReport.setting");
        }

        /// <summary>
        /// Loads saved criteria, falling back to new defaults when the file is absent or cannot be
        /// read, then copies the stored options into the combos, the check box and the keep-result
        /// switch.
        /// </summary>
        private void LoadCriteria()
        {
            try
            {
                // Any failure while loading or casting the saved object is swallowed, so a damaged
                // setting file leaves myReportingCriteria null and defaults are used below.
                myReportingCriteria = (SupplierConsignmentReportingCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "SupplierConsignmentDocumentListingReport.setting");
            }
            catch
            {
            }
            if (this.myReportingCriteria == null)
            {
                this.myReportingCriteria = new SupplierConsignmentReportingCriteria();
            }

            // Each enum value is used as a combo index; setting it fires the matching
            // SelectedIndexChanged handler, which writes the same value back into the criteria.
            this.cbEditGroupBy.SelectedIndex = (int)this.myReportingCriteria.GroupBy;
            this.cbEditSortBy.SelectedIndex = (int)this.myReportingCriteria.SortBy;
            this.ucSearchResult1.KeepSearchResult = this.myReportingCriteria.KeepSearchResult;
            this.chkEditShowCriteria.Checked = myReportingCriteria.IsShowCriteria;
            this.cbCancelledStatus.SelectedIndex = (int)this.myReportingCriteria.IsPrintCancelled;
        }

        /// <summary>
        /// Hands each selector its filter object from the criteria, so editing a selector changes
        /// myReportingCriteria directly and SaveCriteria stores those edits.
        /// </summary>
        private void InitUserControls()
        {
            this.ucCurrencySelector1.Initialize(myDBSetting, myReportingCriteria.CurrencyFilter);
            this.ucDateSelector1.Initialize(myDBSetting, myReportingCriteria.DateFilter);
            this.ucCreditorSelector1.Initialize(myDBSetting, myReportingCriteria.CreditorFilter);
            this.ucPurchaseAgentSelector1.Initialize(myDBSetting, myReportingCriteria.AgentFilter);
            this.ucSupplierConsignmentSelector1.Initialize(myDBSetting, myReportingCriteria.DocumentFilter);
            this.ucAreaSelector1.Initialize(myDBSetting, myReportingCriteria.AreaFilter);
            this.ucCreditorTypeSelector1.Initialize(myDBSetting, myReportingCriteria.CreditorTypeFilter);
            this.ucLocationSelector1.Initialize(myDBSetting, myReportingCriteria.PurchaseLocationFilter);
            // Overrides the General location type set in InitializeComponent so the selector works
            // with purchase locations.
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.Purchase;
        }

        /// <summary>
        /// Runs the basic search with the current criteria into myDataTable, adds the tick column
        /// if the result lacks one, and then runs the script's OnFormInquiry hook. isSearchAll
        /// comes from myLoadAllColumns and decides whether the column list covers every grid
        /// column.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            // The cache key list is cleared even when a search is already running, so the next
            // preview or print always fetches new data.
            oldDocKeyList = new ArrayList();
            if (myInSearch)
            {
                return;
            }

            myInSearch = true;
            // Ends any open grid edit so the search starts from committed values.
            this.supplierConsignmentGrid.EndEdit();
          
            try
            {
                this.myReportingCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
                string sqlColumn = this.supplierConsignmentGrid.BuildSQLColumnList(isSearchAll, ExcludeNoColNames.Exclude4ColNames);
                // The search fills myDataTable in place, with "ToBeUpdate" passed as the tick
                // column name.
                myReportCommand.DocumentListingBasicSearch(myReportingCriteria, sqlColumn, this.myDataTable, "ToBeUpdate");
               
                // The tick column must exist before any "ToBeUpdate = True" row filter in this
                // form runs.
                if (this.myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                {
                    AddNewColumn();
                }

                // Cleared so later listing reports use the basic criteria only and not those of an
                // earlier advanced search.
                this.myAdvancedCriteria = null;
            }
            finally
            {
                myInSearch = false;
            }

            // Reached only when the search did not throw; an exception skips the script hook and
            // goes to the caller, where sbtnInquiry_Click catches DataAccessException.
            FormInquiryEventArgs e = new FormInquiryEventArgs(this, myDataTable);
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Shows the advanced search dialog and, only when it returns OK, records the criteria,
        /// shows them in the criteria memo, searches with a wait cursor, ticks every result row and
        /// runs the OnFormInquiry script hook. Cancelling changes nothing.
        /// </summary>
        private void AdvancedSearch()
        {
            if (this.myCriteria == null)
            {
                this.myCriteria = new AdvancedSupplierConsignmentCriteria(this.myDBSetting);
            }
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            using (CYDETOR.TelroNex.FilterUI.FormAdvancedSearch dlg = new CYDETOR.TelroNex.FilterUI.FormAdvancedSearch(this.myCriteria, this.myDBSetting))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.myAdvancedCriteria = myCriteria;
                    // Unlike BasicSearch, the tick column is added before the search call here.
                    if (this.myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    {
                        AddNewColumn();
                    }

                    memoEdit_Criteria.Lines = myCriteria.BuildReadableTextArray();
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    oldDocKeyList = new ArrayList();
                    myInSearch = true;

                    try
                    {
                        // The column list here is built without the load-all switch, so advanced
                        // searches ignore myLoadAllColumns.
                        myReportCommand.AdvanceSearch(this.myCriteria, CommonFunction.BuildSQLColumns(false, this.supplierConsignmentGrid.GridView.Columns.View), this.myDataTable, "ToBeUpdate");
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                    finally
                    {
                        // Ticks every result row after an advanced search, so a following preview
                        // or print covers all of them.
                        ucSearchResult1.CheckAll();
                        myInSearch = false;
                        System.Windows.Forms.Cursor.Current = oldCursor;
                    }

                    FormInquiryEventArgs args = new FormInquiryEventArgs(this, myDataTable);
                    myScriptObject.RunMethod("OnFormInquiry", new Type[] { args.GetType() }, new object[] { args });
                }
            }
        }

        /// <summary>
        /// Adds the boolean tick column, default false and nullable; the grid's TickColumnFieldName
        /// and every "ToBeUpdate = True" filter on this form depend on this exact name.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn newColumn = new DataColumn();
            newColumn.DataType = typeof(System.Boolean);
            newColumn.AllowDBNull = true;
            newColumn.Caption = "Check";
            newColumn.ColumnName = "ToBeUpdate";
            newColumn.DefaultValue = false;
            this.myDataTable.Columns.Add(newColumn);
        }

        /// <summary>
        /// Ends grid edits, then joins the DocNo of each ticked row in single quotes, e.g. rows A1
        /// and B2 give "'A1', 'B2'". With no ticked rows it shows a message, sets DialogResult to
        /// None and returns null.
        /// </summary>
        private string GenerateDocNosToString()
        {
            this.supplierConsignmentGrid.EndEdit();
            DataRow[] rows = this.myDataTable.Select("ToBeUpdate = True");
            if (rows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(SupplierConsignmentStringId.ErrorMessage_ConsignmentDoesNotSelected));
                this.DialogResult = DialogResult.None;
                return null;
            }

            string docNos = "";
            foreach (DataRow row in rows)
            {
                if (docNos.Length != 0)
                {
                    docNos += ", ";
                }
                docNos += "'" + row["DocNo"].ToString() + "'";
            }

            return docNos;
        }

        /// <summary>
        /// Makes the grid sort by one column: option 0 sorts ascending on DocNo, option 1 ascending
        /// on DocDate, and the other column gets no sort order. For example, option 1 leaves DocNo
        /// unsorted and sorts DocDate ascending; any other option value clears both.
        /// </summary>
        private void SortByOption()
        {
            ListingSortByOption sortOption = (ListingSortByOption)cbEditSortBy.SelectedIndex;
            string[] docNoFieldNames = new string[] { "DocNo", "DocDate" };

            for (int index = 0; index < docNoFieldNames.Length; index++)
            {
                string name = docNoFieldNames[index];
                this.supplierConsignmentGrid.GridView.Columns[name].SortOrder = (index == (int)sortOption ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.None);
            }
        }

        /// <summary>
        /// Shows the two report-designer menu items only with the TOOLS_RPT_SHOW right, then
        /// applies the location policy. It is public and virtual and runs from the constructor and
        /// again whenever access rights change.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            bool enable = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");

            barBtnDesignDocumentStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(enable);
            barBtnDesignListingStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(enable);

            // Guards against the location selector being absent, in which case only the designer
            // items are updated.
            if (ucLocationSelector1 == null)
                return;

            myFilterByLocation = CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight;

            // With the policy on, the filter becomes a range whose From and To are both the user's
            // main location, and the selector is disabled so the user cannot widen it; with the
            // policy off only the selector is enabled again.
            if (myFilterByLocation)
            {
                ucLocationSelector1.Filter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.Range;
                ucLocationSelector1.Filter.From = myUserAuthentication.MainLocation;
                ucLocationSelector1.Filter.To = myUserAuthentication.MainLocation;
                ucLocationSelector1.ApplyFilter();
                ucLocationSelector1.Enabled = false;
            }
            else
            {
                ucLocationSelector1.Enabled = true;
            }
        }


        /// <summary>
        /// Opens the focused grid row as a document of fixed type "SG" keyed by its DocKey; nothing
        /// happens when no data row has focus.
        /// </summary>
        private void GoToDocument()
        {
            ColumnView view = (ColumnView)supplierConsignmentGrid.GridControl.FocusedView;
            DataRow rowInfo = view.GetDataRow(view.FocusedRowHandle);
            if (rowInfo != null)
            {
                string docType = "SG";
                long docKey = Convert.ToInt64(rowInfo["DocKey"]);
                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, docType, docKey);
            }
        }

        /// <summary>
        /// Drill-down on double-click needs three things: the left button was the one pressed, the
        /// click hit a data row, and the user has the SYS_BHV_DRILLDOWN right.
        /// </summary>
        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            AdvancedSearch();
        }

        /// <summary>
        /// Saves the criteria as the form closes; Dispose saves them again, so edits made up to
        /// disposal are also kept.
        /// </summary>
        private void FormSupplierConsignmentList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.SaveCriteria();
        }

        /// <summary>
        /// Raised by the grid to ask for every column; it sets the load-all switch for good and
        /// searches again at once.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            this.myLoadAllColumns = true;
            this.BasicSearch(myLoadAllColumns);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs the basic search, logs the inquiry together with the memo text, applies the chosen
        /// sort, ticks every row, shows the readable criteria in the memo and enables the options
        /// toggle when the grid has a data source. Only DataAccessException is caught and shown;
        /// other exceptions go on to the caller.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            try
            {
                BasicSearch(myLoadAllColumns);
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(SupplierConsignmentString.InquiredPrintSupplierConsignmentListing, myUserAuthentication.LoginUserID), memoEdit_Criteria.Text);

                // An empty sort text means no sort option is selected, so the grid's sort is left
                // as it is.
                if (cbEditSortBy.Text != "")
                {
                    SortByOption();
                }

                ucSearchResult1.CheckAll();

                memoEdit_Criteria.Lines = myReportingCriteria.ReadableTextArray;
                sbtnToggleOptions.Enabled = supplierConsignmentGrid.DataSource != null;
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// The null checks in these option handlers cover events that fire before LoadCriteria has
        /// assigned the criteria; after that each one copies its control's value into
        /// myReportingCriteria.
        /// </summary>
        private void cbEditGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
            {
                myReportingCriteria.GroupBy = (SupplierConsignmentListingGroupByOption)cbEditGroupBy.SelectedIndex;
            }
        }

        private void cbEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
            {
                myReportingCriteria.SortBy = (ListingSortByOption)cbEditSortBy.SelectedIndex;
                // Applies the new sort to the grid at once, so the user does not need to search
                // again.
                if (cbEditSortBy.Text != "")
                {
                    SortByOption();
                }
            }
        }

        /// <summary>
        /// Index 0 picks the per-document report and index 1 the listing report; each branch sets
        /// the criteria's report type and points both the preview and print buttons at the matching
        /// report name. Any other index leaves everything as it was.
        /// </summary>
        private void cbEditReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
            {
                if (cbEditReportType.SelectedIndex == 0)
                {
                    myReportingCriteria.ReportTypeOption = SupplierConsignmentReportTypeOption.BatchPrintSupplierConsignment;
                    previewButton.ReportType = "Supplier Consignment Document";
                    previewButton.SetDBSetting(myDBSetting);
                    printButton.ReportType = "Supplier Consignment Document";
                    printButton.SetDBSetting(myDBSetting);
                }
                else if (cbEditReportType.SelectedIndex == 1)
                {
                    myReportingCriteria.ReportTypeOption = SupplierConsignmentReportTypeOption.PrintSupplierConsignmentListing;
                    previewButton.ReportType = "Supplier Consignment Listing";
                    previewButton.SetDBSetting(myDBSetting);
                    printButton.ReportType = "Supplier Consignment Listing";
                    printButton.SetDBSetting(myDBSetting);
                }
            }
        }

        private void cbCancelledStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
            {
                myReportingCriteria.IsPrintCancelled = (CancelledDocumentOption)cbCancelledStatus.SelectedIndex;
            }
        }

        private void chkEditShowCriteria_CheckedChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
            {
                myReportingCriteria.IsShowCriteria = chkEditShowCriteria.Checked;
            }
        }

        /// <summary>
        /// Returns the ticked rows' DocKey values as one comma string built by DataTableHelper, or
        /// an empty string when no search has yet created the tick column; the preview and print
        /// handlers treat an empty result as "nothing ticked".
        /// </summary>
        private string GetSelectedDocListInCommaString()
        {
            supplierConsignmentGrid.EndEdit();
            if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
            {
                return "";
            }
            return DataTableHelper.GetSelectedKeyCommaString("ToBeUpdate", "DocKey", myDataTable);
        }

        /// <summary>
        /// Lays out the criteria area for the licensed modules, subscribes so the layout follows
        /// later module changes, and only then runs the initialize script, so scripts see the final
        /// layout.
        /// </summary>
        private void FormSupplierConsignmentPrintSearch_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(this.InvokeModuleFeature, this);

            FormInitialize();
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// KeyPreview is on, so the form gets these keys before the focused control: F9 runs an
        /// inquiry, F8 previews, F7 prints and F6 toggles the options panel, each only while its
        /// button is enabled.
        /// </summary>
        private void FormSupplierConsignmentPrintSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sbtnInquiry.Enabled)
                    sbtnInquiry.PerformClick();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (previewButton.Enabled)
                    previewButton.PerformClick();
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (printButton.Enabled)
                    printButton.PerformClick();
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled)
                    sbtnToggleOptions.PerformClick();
            }
        }

        /// <summary>
        /// Shows or hides the criteria panel; the button caption then names the opposite action,
        /// for example "hide" while the panel is visible.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            panelCriteria.Visible = !panelCriteria.Visible;
            if (panelCriteria.Visible)
            {
                sbtnToggleOptions.Text = Localizer.GetString(SupplierConsignmentStringId.Code_HideOptions);
            }
            else
            {
                sbtnToggleOptions.Text = Localizer.GetString(SupplierConsignmentStringId.Code_ShowOptions);
            }
        }

        /// <summary>
        /// When two or more grid rows are selected, ticks each of them; a single selection or an
        /// empty one changes nothing, and rows are never unticked here.
        /// </summary>
        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            GridView view = (GridView)sender;

            int[] rows = view.GetSelectedRows();
            if (rows == null || rows.Length == 0 || rows.Length == 1)
                return;

            for (int i = 0; i < rows.Length; i++)
            {
                DataRow dataRow = view.GetDataRow(rows[i]);
                if (dataRow != null)
                    dataRow["ToBeUpdate"] = true;
            }
        }
        
        /// <summary>
        /// Previews the ticked rows as the per-document report (index 0) or the listing report
        /// (index 1) after the access checks, reusing the cached data source when the selection and
        /// options are unchanged. An empty selection only shows a message.
        /// </summary>
        private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            string docNos = GetSelectedDocListInCommaString();
            if (docNos.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(SupplierConsignmentStringId.ErrorMessage_ConsignmentDoesNotSelected));
                return;
            }

            if (cbEditReportType.SelectedIndex == 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_DOC_REPORT_PREVIEW", this))
                    return;

                // With printed-document control on, each ticked row whose print count is above
                // zero needs the printed-preview right; the first refusal, which names that row's
                // DocNo, cancels the whole preview.
                if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (DataRow row in myDataTable.Select("ToBeUpdate = True"))
                    {
                        if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "SupplierCSGN", Convert.ToInt64(row["DocKey"])) > 0 && (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_PREVIEW", this, Localizer.GetString(InvoicingStringId.AccessRightMessage_PreviewPrintedDocument, row["DocNo"].ToString()))))
                            return;
                    }
                }

                System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                bool isGetData = false;

                DataRow[] rows = myDataTable.Select("ToBeUpdate = TRUE");
                // Cache check for the document report: for example, cached keys {5, 9} with ticked
                // keys {9, 5} and oldReportType 0 reuse oldDataSource, while ticking key 12 as
                // well (3 rows against 2 keys) or coming from the listing report forces a new
                // fetch. Keys are compared as strings.
                if (rows.Length == this.oldDocKeyList.Count && this.oldReportType == 0)
                {
                    foreach (DataRow row in rows)
                    {
                        if (!this.oldDocKeyList.Contains(row["DocKey"].ToString()))
                        {
                            isGetData = true;
                            break;
                        }
                    }
                }
                else
                {
                    isGetData = true;
                }
                if (isGetData)
                {
                    // The key string from GetSelectedDocListInCommaString is passed here as the
                    // document selection, and the key list and report type are then stored so the
                    // next call can compare against them.
                    oldDataSource = myReportCommand.GetReportDataSource(docNos, myReportingCriteria);
                    this.oldDocKeyList = new ArrayList();
                    foreach (DataRow row in rows)
                    {
                        this.oldDocKeyList.Add(row["DocKey"].ToString());
                    }
                    this.oldReportType = 0;

                }

                // The document report gets the print-count table name and the two check callbacks,
                // so printing or exporting from the preview window checks the printed-document
                // rights again for every ticked row.
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(SupplierConsignmentString.BatchPrintSupplierConsignment), "INV_PURCHASE_CSGN_DOC_REPORT_PRINT", "INV_PURCHASE_CSGN_DOC_REPORT_EXPORT", myReportingCriteria.ReadableText);
                reportInfo.UpdatePrintCountTableName = "SupplierCSGN";
                reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(this.CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(this.CheckBeforeExport);
                CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Supplier Consignment Document", oldDataSource, myDBSetting, e.DefaultReport, false, myReportCommand.ReportOption, reportInfo);

                System.Windows.Forms.Cursor.Current = oldCursor;
            }
            else if (cbEditReportType.SelectedIndex == 1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_LISTING_REPORT_PREVIEW", this))
                    return;

                System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                bool isGetData = false;

                DataRow[] rows = myDataTable.Select("ToBeUpdate = TRUE");
                // The listing cache also needs group by, sort by and show-criteria to be
                // unchanged, since each of these changes the listing's data source.
                if (rows.Length == this.oldDocKeyList.Count && this.oldGroupBy == myReportingCriteria.GroupBy && this.oldSortBy == myReportingCriteria.SortBy
                    && this.oldReportType == 1 && this.oldShowCriteria == myReportingCriteria.IsShowCriteria)
                {
                    foreach (DataRow row in rows)
                    {
                        if (!this.oldDocKeyList.Contains(row["DocKey"].ToString()))
                        {
                            isGetData = true;
                            break;
                        }
                    }
                }
                else
                {
                    isGetData = true;
                }
                if (isGetData)
                {
                    this.oldGroupBy = myReportingCriteria.GroupBy;
                    this.oldSortBy = myReportingCriteria.SortBy;
                    this.oldShowCriteria = myReportingCriteria.IsShowCriteria;


                    // The advanced criteria are passed along, which is null after a basic search,
                    // so the listing follows whichever search ran last.
                    oldDataSource = myReportCommand.GetDocumentListingReportDataSource(docNos, myReportingCriteria, myAdvancedCriteria);
                    this.oldDocKeyList = new ArrayList();
                    foreach (DataRow row in rows)
                    {
                        this.oldDocKeyList.Add(row["DocKey"].ToString());
                    }
                    this.oldReportType = 1;
                }

                // Unlike the document branch, the listing report gets neither a print-count table
                // nor the printed-document check callbacks.
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(SupplierConsignmentString.BatchPrintSupplierConsignment), "INV_PURCHASE_CSGN_DOC_REPORT_PRINT", "INV_PURCHASE_CSGN_DOC_REPORT_EXPORT", myReportingCriteria.ReadableText);
                CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Supplier Consignment Listing", oldDataSource, myDBSetting, e.DefaultReport, false, myReportCommand.ReportOption, reportInfo);
                System.Windows.Forms.Cursor.Current = oldCursor;

            }
        }

        /// <summary>
        /// Callback run before printing from the document preview: it returns false at the first
        /// ticked row that has been printed before and whose printed-print right is refused, and
        /// true when the policy is off or every row passes.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (DataRow row in myDataTable.Select("ToBeUpdate = True"))
                {
                    if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "SupplierCSGN", Convert.ToInt64(row["DocKey"])) > 0 && (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_PRINT", this, Localizer.GetString(InvoicingStringId.AccessRightMessage_PrintPrintedDocument, row["DocNo"].ToString()))))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same check as CheckBeforePrint but for export, using the printed-export right and
        /// message.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (DataRow row in myDataTable.Select("ToBeUpdate = True"))
                {
                    if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "SupplierCSGN", Convert.ToInt64(row["DocKey"])) > 0 && (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_EXPORT", this, Localizer.GetString(InvoicingStringId.AccessRightMessage_ExportPrintedDocument, row["DocNo"].ToString()))))
                        return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Prints the ticked rows with the same report choice, access checks and data cache as
        /// previewButton_Preview, but needs the print rights instead of the preview rights. The
        /// printed-document check runs before printing, so no check callbacks are attached here;
        /// with nothing ticked it shows a message and clears DialogResult.
        /// </summary>
        private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            string docNos = GetSelectedDocListInCommaString();
            if (docNos.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(SupplierConsignmentStringId.ErrorMessage_ConsignmentDoesNotSelected));
                DialogResult = DialogResult.None;
                return;
            }

            if (cbEditReportType.SelectedIndex == 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_DOC_REPORT_PRINT", this))
                    return;

                if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (DataRow row in myDataTable.Select("ToBeUpdate = True"))
                    {
                        if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "SupplierCSGN", Convert.ToInt64(row["DocKey"])) > 0 && (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_PRINT", this, Localizer.GetString(InvoicingStringId.AccessRightMessage_PrintPrintedDocument, row["DocNo"].ToString()))))
                            return;
                    }
                }

                System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                bool isGetData = false;

                DataRow[] rows = myDataTable.Select("ToBeUpdate = TRUE");
                if (rows.Length == this.oldDocKeyList.Count && this.oldReportType == 0)
                {
                    foreach (DataRow row in rows)
                    {
                        if (!this.oldDocKeyList.Contains(row["DocKey"].ToString()))
                        {
                            isGetData = true;
                            break;
                        }
                    }
                }
                else
                {
                    isGetData = true;
                }
                if (isGetData)
                {
                    oldDataSource = myReportCommand.GetReportDataSource(docNos, myReportingCriteria);
                    this.oldDocKeyList = new ArrayList();
                    foreach (DataRow row in rows)
                    {
                        this.oldDocKeyList.Add(row["DocKey"].ToString());
                    }
                    this.oldReportType = 0;

                }

                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(SupplierConsignmentString.BatchPrintSupplierConsignment), "INV_PURCHASE_CSGN_DOC_REPORT_PRINT", "INV_PURCHASE_CSGN_DOC_REPORT_EXPORT", myReportingCriteria.ReadableText);
                reportInfo.UpdatePrintCountTableName = "SupplierCSGN";

                // The document print keeps UpdatePrintCountTableName set, so this print is counted
                // for the checks that later previews and prints make.
                CYDETOR.TelroNex.Report.ReportTool.PrintReport("Supplier Consignment Document", oldDataSource, myDBSetting, e.DefaultReport, myReportCommand.ReportOption, reportInfo);

                System.Windows.Forms.Cursor.Current = oldCursor;

            }
            else if (cbEditReportType.SelectedIndex == 1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_LISTING_REPORT_PRINT", this))
                    return;

                System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                bool isGetData = false;

                DataRow[] rows = myDataTable.Select("ToBeUpdate = TRUE");
                if (rows.Length == this.oldDocKeyList.Count && this.oldGroupBy == myReportingCriteria.GroupBy && this.oldSortBy == myReportingCriteria.SortBy
                    && this.oldReportType == 1 && this.oldShowCriteria == myReportingCriteria.IsShowCriteria)
                {
                    foreach (DataRow row in rows)
                    {
                        if (!this.oldDocKeyList.Contains(row["DocKey"].ToString()))
                        {
                            isGetData = true;
                            break;
                        }
                    }
                }
                else
                {
                    isGetData = true;
                }
                if (isGetData)
                {
                    this.oldGroupBy = myReportingCriteria.GroupBy;
                    this.oldSortBy = myReportingCriteria.SortBy;
                    this.oldShowCriteria = myReportingCriteria.IsShowCriteria;


                    oldDataSource = myReportCommand.GetDocumentListingReportDataSource(docNos, myReportingCriteria, myAdvancedCriteria);
                    this.oldDocKeyList = new ArrayList();
                    foreach (DataRow row in rows)
                    {
                        this.oldDocKeyList.Add(row["DocKey"].ToString());
                    }
                    this.oldReportType = 1;
                }

                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(SupplierConsignmentString.BatchPrintSupplierConsignment), "INV_PURCHASE_CSGN_DOC_REPORT_PRINT", "INV_PURCHASE_CSGN_DOC_REPORT_EXPORT", myReportingCriteria.ReadableText);
                CYDETOR.TelroNex.Report.ReportTool.PrintReport("Supplier Consignment Listing", oldDataSource, myDBSetting, e.DefaultReport, myReportCommand.ReportOption, reportInfo);
                System.Windows.Forms.Cursor.Current = oldCursor;

            }
        }

        /// <summary>
        /// Opens the designer for the named report; RefreshDesignReport shows these menu items only
        /// to users who hold TOOLS_RPT_SHOW.
        /// </summary>
        private void barBtnDesignDocumentStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Supplier Consignment Document", myDBSetting);
        }

        private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Supplier Consignment Listing", myDBSetting);
        }

        /// <summary>
        /// Shows the currency and location selectors only for enabled modules and moves the rows
        /// below them up to fill the gaps, then resizes the group box and panel to fit; the four
        /// branches cover every on/off pair of the two modules. Each value is a design-time
        /// position at 96 units, scaled by AutoScaleDimensions over 96.
        /// </summary>
        private void SetModuleFeature()
        {
            CYDETOR.TelroNex.Controller.ModuleController ModuleController = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            int x = 0, y = 0;

            if ((!ModuleController.MultiCurrency.Enable) && (!ModuleController.MultiLocationStock.Enable))
            {
                this.lblCurrency.Visible = false;
                this.ucCurrencySelector1.Visible = false;
                this.lblPurchaseLocation.Visible = false;
                this.ucLocationSelector1.Visible = false;

                // Worked example: with an AutoScaleDimensions width of 96, 8 / 96 × 96 rounds to
                // 8; with 120 it gives 10, and 132 becomes 165. Rows sit 22 units apart, and each
                // label sits 2 units below its editor.
                x = Convert.ToInt32(Math.Round((double)(8 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(132 / 96f * this.AutoScaleDimensions.Height)));
                this.lblArea.Location = new Point(x, y);
                x = Convert.ToInt32(Math.Round((double)(132 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(130 / 96f * this.AutoScaleDimensions.Height)));
                this.ucAreaSelector1.Location = new Point(x, y);

                x = Convert.ToInt32(Math.Round((double)(8 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(154 / 96f * this.AutoScaleDimensions.Height)));
                this.lblCancelled.Location = new Point(x, y);
                x = Convert.ToInt32(Math.Round((double)(132 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(152 / 96f * this.AutoScaleDimensions.Height)));
                this.cbCancelledStatus.Location = new Point(x, y);

                x = Convert.ToInt32(Math.Round((double)(382 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(152 / 96f * this.AutoScaleDimensions.Height)));
                this.simpleButtonAdvanceSearch.Location = new Point(x, y);

                x = Convert.ToInt32(Math.Round((double)(506 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(180 / 96f * this.AutoScaleDimensions.Height)));
                this.groupBox_SearchCriteria.Size = new System.Drawing.Size(x, y);

                x = Convert.ToInt32(Math.Round((double)(792 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(220 / 96f * this.AutoScaleDimensions.Height)));
                this.panelCriteria.Size = new System.Drawing.Size(x, y);
            }
            else if (ModuleController.MultiCurrency.Enable && ModuleController.MultiLocationStock.Enable)
            {
                this.lblCurrency.Visible = true;
                this.ucCurrencySelector1.Visible = true;
                this.lblPurchaseLocation.Visible = true;
                this.ucLocationSelector1.Visible = true;

                x = Convert.ToInt32(Math.Round((double)(8 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(132 / 96f * this.AutoScaleDimensions.Height)));
                this.lblCurrency.Location = new Point(x, y);
                x = Convert.ToInt32(Math.Round((double)(132 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(130 / 96f * this.AutoScaleDimensions.Height)));
                this.ucCurrencySelector1.Location = new Point(x, y);

                x = Convert.ToInt32(Math.Round((double)(8 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(154 / 96f * this.AutoScaleDimensions.Height)));
                this.lblArea.Location = new Point(x, y);
                x = Convert.ToInt32(Math.Round((double)(132 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(152 / 96f * this.AutoScaleDimensions.Height)));
                this.ucAreaSelector1.Location = new Point(x, y);

                x = Convert.ToInt32(Math.Round((double)(8 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(176 / 96f * this.AutoScaleDimensions.Height)));
                this.lblPurchaseLocation.Location = new Point(x, y);
                x = Convert.ToInt32(Math.Round((double)(132 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(174 / 96f * this.AutoScaleDimensions.Height)));
                this.ucLocationSelector1.Location = new Point(x, y);

                x = Convert.ToInt32(Math.Round((double)(8 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(200 / 96f * this.AutoScaleDimensions.Height)));
                this.lblCancelled.Location = new Point(x, y);
                x = Convert.ToInt32(Math.Round((double)(132 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(198 / 96f * this.AutoScaleDimensions.Height)));
                this.cbCancelledStatus.Location = new Point(x, y);

                x = Convert.ToInt32(Math.Round((double)(382 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(196 / 96f * this.AutoScaleDimensions.Height)));
                this.simpleButtonAdvanceSearch.Location = new Point(x, y);

                x = Convert.ToInt32(Math.Round((double)(506 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(224 / 96f * this.AutoScaleDimensions.Height)));
                this.groupBox_SearchCriteria.Size = new System.Drawing.Size(x, y);

                x = Convert.ToInt32(Math.Round((double)(792 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(266 / 96f * this.AutoScaleDimensions.Height)));
                this.panelCriteria.Size = new System.Drawing.Size(x, y);


            }
            else if (ModuleController.MultiCurrency.Enable && !ModuleController.MultiLocationStock.Enable)
            {
                this.lblCurrency.Visible = true;
                this.ucCurrencySelector1.Visible = true;
                this.lblPurchaseLocation.Visible = false;
                this.ucLocationSelector1.Visible = false;

                x = Convert.ToInt32(Math.Round((double)(8 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(132 / 96f * this.AutoScaleDimensions.Height)));
                this.lblCurrency.Location = new Point(x, y);
                x = Convert.ToInt32(Math.Round((double)(132 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(130 / 96f * this.AutoScaleDimensions.Height)));
                this.ucCurrencySelector1.Location = new Point(x, y);

                x = Convert.ToInt32(Math.Round((double)(8 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(154 / 96f * this.AutoScaleDimensions.Height)));
                this.lblArea.Location = new Point(x, y);
                x = Convert.ToInt32(Math.Round((double)(132 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(152 / 96f * this.AutoScaleDimensions.Height)));
                this.ucAreaSelector1.Location = new Point(x, y);

                x = Convert.ToInt32(Math.Round((double)(8 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(176 / 96f * this.AutoScaleDimensions.Height)));
                this.lblCancelled.Location = new Point(x, y);
                x = Convert.ToInt32(Math.Round((double)(132 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(174 / 96f * this.AutoScaleDimensions.Height)));
                this.cbCancelledStatus.Location = new Point(x, y);

                x = Convert.ToInt32(Math.Round((double)(382 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(172 / 96f * this.AutoScaleDimensions.Height)));
                this.simpleButtonAdvanceSearch.Location = new Point(x, y);

                x = Convert.ToInt32(Math.Round((double)(506 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(200 / 96f * this.AutoScaleDimensions.Height)));
                this.groupBox_SearchCriteria.Size = new System.Drawing.Size(x, y);

                x = Convert.ToInt32(Math.Round((double)(792 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(240 / 96f * this.AutoScaleDimensions.Height)));
                this.panelCriteria.Size = new System.Drawing.Size(x, y);
            }
            else if ((!ModuleController.MultiCurrency.Enable) && (ModuleController.MultiLocationStock.Enable))
            {
                this.lblCurrency.Visible = false;
                this.ucCurrencySelector1.Visible = false;
                this.lblPurchaseLocation.Visible = true;
                this.ucLocationSelector1.Visible = true;

                x = Convert.ToInt32(Math.Round((double)(8 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(132 / 96f * this.AutoScaleDimensions.Height)));
                this.lblArea.Location = new Point(x, y);
                x = Convert.ToInt32(Math.Round((double)(132 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(130 / 96f * this.AutoScaleDimensions.Height)));
                this.ucAreaSelector1.Location = new Point(x, y);

                x = Convert.ToInt32(Math.Round((double)(8 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(154 / 96f * this.AutoScaleDimensions.Height)));
                this.lblPurchaseLocation.Location = new Point(x, y);
                x = Convert.ToInt32(Math.Round((double)(132 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(152 / 96f * this.AutoScaleDimensions.Height)));
                this.ucLocationSelector1.Location = new Point(x, y);

                x = Convert.ToInt32(Math.Round((double)(8 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(176 / 96f * this.AutoScaleDimensions.Height)));
                this.lblCancelled.Location = new Point(x, y);
                x = Convert.ToInt32(Math.Round((double)(132 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(174 / 96f * this.AutoScaleDimensions.Height)));
                this.cbCancelledStatus.Location = new Point(x, y);

                x = Convert.ToInt32(Math.Round((double)(382 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(172 / 96f * this.AutoScaleDimensions.Height)));
                this.simpleButtonAdvanceSearch.Location = new Point(x, y);

                x = Convert.ToInt32(Math.Round((double)(506 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(200 / 96f * this.AutoScaleDimensions.Height)));
                this.groupBox_SearchCriteria.Size = new System.Drawing.Size(x, y);

                x = Convert.ToInt32(Math.Round((double)(792 / 96f * this.AutoScaleDimensions.Width)));
                y = Convert.ToInt32(Math.Round((double)(240 / 96f * this.AutoScaleDimensions.Height)));
                this.panelCriteria.Size = new System.Drawing.Size(x, y);
            }
        }

        /// <summary>
        /// Called by the module controller when modules change; BeginInvoke queues SetModuleFeature
        /// on the form's own thread, so the layout changes run there even if the notice comes from
        /// another thread.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Saves the criteria before disposing the designer components, so settings are stored even
        /// if the form is disposed without the Closing event.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SaveCriteria();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSupplierConsignmentPrintListing));
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbReportOption = new DevExpress.XtraEditors.GroupControl();
            this.chkEditShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.cbEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cbEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbEditReportType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox_SearchCriteria = new DevExpress.XtraEditors.GroupControl();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.lblPurchaseLocation = new System.Windows.Forms.Label();
            this.ucSupplierConsignmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSupplierConsignmentSelector();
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
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.supplierConsignmentGrid = new CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment.SupplierConsignmentGrid();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.tabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit_Criteria = new DevExpress.XtraEditors.MemoEdit();
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.panel_Center = new DevExpress.XtraEditors.PanelControl();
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
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditReportType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox_SearchCriteria)).BeginInit();
            this.groupBox_SearchCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel_Center)).BeginInit();
            this.panel_Center.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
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
            this.gbReportOption.Controls.Add(this.chkEditShowCriteria);
            this.gbReportOption.Controls.Add(this.cbEditGroupBy);
            this.gbReportOption.Controls.Add(this.label8);
            this.gbReportOption.Controls.Add(this.label7);
            this.gbReportOption.Controls.Add(this.cbEditSortBy);
            this.gbReportOption.Name = "gbReportOption";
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
            // cbEditGroupBy
            // 
            resources.ApplyResources(this.cbEditGroupBy, "cbEditGroupBy");
            this.cbEditGroupBy.Name = "cbEditGroupBy";
            this.cbEditGroupBy.Properties.AccessibleDescription = resources.GetString("cbEditGroupBy.Properties.AccessibleDescription");
            this.cbEditGroupBy.Properties.AccessibleName = resources.GetString("cbEditGroupBy.Properties.AccessibleName");
            this.cbEditGroupBy.Properties.AutoHeight = ((bool)(resources.GetObject("cbEditGroupBy.Properties.AutoHeight")));
            this.cbEditGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditGroupBy.Properties.Buttons"))))});
            this.cbEditGroupBy.Properties.DropDownRows = 9;
            this.cbEditGroupBy.Properties.NullValuePrompt = resources.GetString("cbEditGroupBy.Properties.NullValuePrompt");
            this.cbEditGroupBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbEditGroupBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cbEditGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditGroupBy.SelectedIndexChanged += new System.EventHandler(this.cbEditGroupBy_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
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
            this.groupBox_SearchCriteria.Controls.Add(this.ucLocationSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.lblPurchaseLocation);
            this.groupBox_SearchCriteria.Controls.Add(this.ucSupplierConsignmentSelector1);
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
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.General;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // lblPurchaseLocation
            // 
            resources.ApplyResources(this.lblPurchaseLocation, "lblPurchaseLocation");
            this.lblPurchaseLocation.Name = "lblPurchaseLocation";
            // 
            // ucSupplierConsignmentSelector1
            // 
            resources.ApplyResources(this.ucSupplierConsignmentSelector1, "ucSupplierConsignmentSelector1");
            this.ucSupplierConsignmentSelector1.Name = "ucSupplierConsignmentSelector1";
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
            this.label6.Name = "label6";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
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
            this.label11.Name = "label11";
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
            // cbCancelledStatus
            // 
            resources.ApplyResources(this.cbCancelledStatus, "cbCancelledStatus");
            this.cbCancelledStatus.Name = "cbCancelledStatus";
            this.cbCancelledStatus.Properties.AccessibleDescription = resources.GetString("cbCancelledStatus.Properties.AccessibleDescription");
            this.cbCancelledStatus.Properties.AccessibleName = resources.GetString("cbCancelledStatus.Properties.AccessibleName");
            this.cbCancelledStatus.Properties.AutoHeight = ((bool)(resources.GetObject("cbCancelledStatus.Properties.AutoHeight")));
            this.cbCancelledStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledStatus.Properties.Buttons"))))});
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
            this.tabPage1.Controls.Add(this.supplierConsignmentGrid);
            this.tabPage1.Controls.Add(this.ucSearchResult1);
            this.tabPage1.Name = "tabPage1";
            // 
            // supplierConsignmentGrid
            // 
            resources.ApplyResources(this.supplierConsignmentGrid, "supplierConsignmentGrid");
            this.supplierConsignmentGrid.Name = "supplierConsignmentGrid";
            this.supplierConsignmentGrid.ShowTickColumn = true;
            this.supplierConsignmentGrid.TickColumnFieldName = "ToBeUpdate";
            this.supplierConsignmentGrid.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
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
            // panelButtons
            // 
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelButtons.Controls.Add(this.printButton);
            this.panelButtons.Controls.Add(this.previewButton);
            this.panelButtons.Controls.Add(this.sbtnToggleOptions);
            this.panelButtons.Controls.Add(this.sbtnClose);
            this.panelButtons.Controls.Add(this.sbtnInquiry);
            this.panelButtons.Name = "panelButtons";
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.ReportType = "";
            this.printButton.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.ReportType = "";
            this.previewButton.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // panel_Center
            // 
            resources.ApplyResources(this.panel_Center, "panel_Center");
            this.panel_Center.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel_Center.Controls.Add(this.tabControl1);
            this.panel_Center.Name = "panel_Center";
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
            resources.ApplyResources(this.bar2, "bar2");
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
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
            this.panelHeader1.HelpTopicId = "Consignment2.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormSupplierConsignmentPrintListing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panel_Center);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormSupplierConsignmentPrintListing";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormSupplierConsignmentList_Closing);
            this.Load += new System.EventHandler(this.FormSupplierConsignmentPrintSearch_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSupplierConsignmentPrintSearch_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            this.panelCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).EndInit();
            this.gbReportOption.ResumeLayout(false);
            this.gbReportOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditReportType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox_SearchCriteria)).EndInit();
            this.groupBox_SearchCriteria.ResumeLayout(false);
            this.groupBox_SearchCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel_Center)).EndInit();
            this.panel_Center.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.GroupControl gbReportOption;
        private DevExpress.XtraEditors.CheckEdit chkEditShowCriteria;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditGroupBy;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditSortBy;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditReportType;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.GroupControl groupBox_SearchCriteria;
        /// <summary>
        /// Created as a General location selector here; InitUserControls switches it to purchase
        /// locations, and RefreshDesignReport may lock it to the user's main location.
        /// </summary>
        private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
        private System.Windows.Forms.Label lblPurchaseLocation;
        private CYDETOR.TelroNex.FilterUI.UCSupplierConsignmentSelector ucSupplierConsignmentSelector1;
        private CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector ucCreditorTypeSelector1;
        private System.Windows.Forms.Label lblArea;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private System.Windows.Forms.Label lblCancelled;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label3;
        private CYDETOR.TelroNex.FilterUI.UCDateSelector ucDateSelector1;
        private DevExpress.XtraEditors.ComboBoxEdit cbCancelledStatus;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPage1;
        /// <summary>
        /// Its tick column is bound to "ToBeUpdate", the column AddNewColumn creates and every
        /// selection filter on this form reads.
        /// </summary>
        private SupplierConsignmentGrid supplierConsignmentGrid;
        /// <summary>
        /// Initialized in the constructor with the grid view and the tick column; its
        /// KeepSearchResult value is copied into the criteria before each search, and its CheckAll
        /// ticks the result rows.
        /// </summary>
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraTab.XtraTabPage tabPage2;
        /// <summary>
        /// Read-only; it shows the readable criteria text after each search, and sbtnInquiry_Click
        /// also logs this text with the inquiry.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit memoEdit_Criteria;
        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.PanelControl panel_Center;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignDocumentStyleReport;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// Its ReportType is switched between the document and listing reports by
        /// cbEditReportType_SelectedIndexChanged, and F7 clicks it while it is enabled.
        /// </summary>
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        /// <summary>
        /// Set up like printButton; F8 clicks it while it is enabled.
        /// </summary>
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
    }
}
