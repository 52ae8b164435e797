/*
 * Drives the delivery order print window. The user sets filters and report options, then runs a
 * basic or advanced search that refills one shared DataTable shown in a tickable grid. The ticked
 * rows can then be previewed or printed as either a batch of delivery order documents or a
 * listing. Saved criteria are loaded into myReportingCriteria at construction and written back on
 * closing and on dispose, and each option combo writes its index straight into that object.
 * Preview and print share one cache of the last report data source, which is reused while the
 * ticked keys and the relevant options stay the same. The script hooks OnFormInitialize and
 * OnFormInquiry receive argument objects that expose the form's panels, grid, command and DB
 * setting.
 */
#region Imports

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex;
using DevExpress.XtraGrid.Columns;
using System.Collections.Generic;
using DevExpress.Data;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.Misc;
using CYDETOR.XtraUtils;
using HelpProvider = CYDETOR.TelroNex.Help.HelpProvider;
#endregion

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    #region FormInitializeEventArgs, FormInquiryEventArgs

    public partial class FormDeliveryOrderPrintListing : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Base argument for the script hooks. Each property reads the wrapped form's field at the
        /// moment it is accessed, so a script sees the current command, panels and grid rather than
        /// a snapshot taken when the argument was built.
        /// </summary>
        public class FormEventArgs
        {
            private FormDeliveryOrderPrintListing myForm;

            public FormEventArgs(FormDeliveryOrderPrintListing form)
            {
                this.myForm = form;
            }

            /// <summary>
            /// Returns the form's report command object, the same one the searches and the report
            /// data source calls use.
            /// </summary>
            public DeliveryOrderListingReport Command
            {
                get { return myForm.myCommand; }
            }

            public FormDeliveryOrderPrintListing Form
            {
                get { return myForm; }
            }

            public PanelControl PanelCriteria
            {
                get { return myForm.panelCriteria; }
            }

            public PanelControl PanelButtons
            {
                get { return myForm.panelButtons; }
            }

            public XtraTabControl TabControl
            {
                get { return myForm.tabControl1; }
            }

            /// <summary>
            /// Exposes the GridControl inside deliveryOrderGrid1 rather than the wrapper control,
            /// so scripts can reach its views and columns directly.
            /// </summary>
            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myForm.deliveryOrderGrid1.GridControl; }
            }

            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        /// <summary>
        /// Passed to the OnFormInitialize script method from the Load handler, after
        /// SetModuleFeature has already laid out the criteria panel.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormDeliveryOrderPrintListing form)
                : base(form)
            {}
        }

        /// <summary>
        /// Passed to OnFormInquiry after each basic search and each accepted advanced search. Both
        /// callers hand in myDataTable itself, so a script that edits ResultTable changes the data
        /// that the grid and the reports use.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            private DataTable myResultTable;

            public FormInquiryEventArgs(FormDeliveryOrderPrintListing form, DataTable resultTable)
                : base(form)
            {
                this.myResultTable = resultTable;
            }

            public DataTable ResultTable
            {
                get { return myResultTable; }
            }
        }
    }

    #endregion

    [CYDETOR.Application.SingleInstanceThreadForm]
    public partial class FormDeliveryOrderPrintListing : DevExpress.XtraEditors.XtraForm
    {
        #region Internal Components

        /// <summary>
        /// Assigned in the constructor before LoadCriteria and InitUserControls, both of which need
        /// it to read saved settings and initialise the selectors.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// The one result table for the form's whole life. Searches refill this instance in place
        /// and the grid binds to it. The ToBeUpdate column added on the first search holds the tick
        /// marks that preview, print and GetSelectedDocKeys filter on.
        /// </summary>
        private DataTable myDataTable = null;
        private DeliveryOrderListingReport myCommand;
        /// <summary>
        /// Advanced search criteria kept across openings of the dialog, so the dialog reopens with
        /// the last entries the user made.
        /// </summary>
        private DeliveryOrderAdvanceCriteria myCriteria = null;
        /// <summary>
        /// Re-entrancy flag that is true while a search runs; a BasicSearch call made during that
        /// time returns at once.
        /// </summary>
        private bool myInSearch = false;
        /// <summary>
        /// Persisted options and filters. The combo handlers write into this object, and searches
        /// and reports read from it.
        /// </summary>
        private DeliveryOrderReportingCriteria myReportingCriteria = null;
        /// <summary>
        /// Becomes true the first time the grid asks to reload all columns and never goes back, so
        /// every later inquiry also requests the full column list.
        /// </summary>
        private bool myLoadAllColumns = false;

        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;

        /// <summary>
        /// Records whether the left mouse button started the click; GridView_DoubleClick checks it
        /// before drilling down.
        /// </summary>
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;

        /// <summary>
        /// Report data from the last preview or print. It starts as a bare object, but the
        /// empty-selection check guarantees that the first report always rebuilds it before
        /// ReportTool sees it.
        /// </summary>
        private object oldDataSource = new object();

        /// <summary>
        /// DocKey strings of the rows that produced oldDataSource. Every search empties this list,
        /// which forces the next report to rebuild its data.
        /// </summary>
        private ArrayList oldDocKeyList = new ArrayList();

        /// <summary>
        /// Group-by, sort-by, report type and show-criteria values in effect when oldDataSource was
        /// built. The listing report compares all four, while the batch document report compares
        /// only the report type.
        /// </summary>
        private ListingGroupByOption oldGroupBy;
        private ListingSortByOption oldSortBy;
        private int oldReportType;
        private bool oldShowCriteria;

        /// <summary>
        /// Non-null only after an accepted advanced search. BasicSearch clears it, and it is passed
        /// to the listing report data source so that source matches the advanced results.
        /// </summary>
        private DeliveryOrderAdvanceCriteria myAdvancedCriteria;

        /// <summary>
        /// Copy of the location-filter policy, refreshed each time RefreshDesignReport runs.
        /// </summary>
        private bool myFilterByLocation = false;

        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        #endregion

        #region Init
        /// <summary>
        /// Order matters here. The combo items are filled before LoadCriteria sets their indexes.
        /// myDBSetting is assigned before LoadCriteria and InitUserControls read it.
        /// InitUserControls runs before RefreshDesignReport, which may then overwrite the location
        /// filter.
        /// </summary>
        public FormDeliveryOrderPrintListing(DBSetting dbSetting)
        {            
            InitializeComponent();

            this.AfterInitializeComponent();

            myScriptObject = ScriptManager.CreateObject(dbSetting, "DeliveryOrderListing");

            // Removes the designer items so that each combo holds exactly the localized enum names
            // in enum order. LoadCriteria later casts enum values straight to combo indexes, so
            // this order must match the enums.
            cbEditGroupBy.Properties.Items.Clear();
            cbEditSortBy.Properties.Items.Clear();
            cbEditReportType.Properties.Items.Clear();
            cbCancelledStatus.Properties.Items.Clear();
            cbUOMOptions.Properties.Items.Clear();

            cbEditGroupBy.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(ListingGroupByOption)));
            cbEditSortBy.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            cbEditReportType.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(DeliveryOrderListingReportTypeOption)));
            cbCancelledStatus.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption)));
            cbUOMOptions.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(UOMOption)));

            this.deliveryOrderGrid1.Initialize(dbSetting);

            myDBSetting = dbSetting;
            myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);

            myCommand = DeliveryOrderListingReport.Create(dbSetting);

            // Gives the grid a placeholder table of three string columns to bind to before any
            // search; later searches refill this same instance.
            myDataTable = new DataTable();
            DataColumn col1 = new DataColumn("ToDocType", typeof(string));
            myDataTable.Columns.Add(col1);
            DataColumn col2 = new DataColumn("ToDocNo", typeof(string));
            myDataTable.Columns.Add(col2);
            DataColumn col3 = new DataColumn("ToDocDate", typeof(string));
            myDataTable.Columns.Add(col3);

            this.deliveryOrderGrid1.DataSource = myDataTable;

            // Setting the combo indexes inside LoadCriteria fires their SelectedIndexChanged
            // handlers. Those handlers write the same values back into myReportingCriteria, and
            // the report type handler also sets up the print and preview buttons.
            LoadCriteria();

            // Ties the keep-result and tick-all control to the ToBeUpdate column, the same field
            // the designer names as the grid's TickColumnFieldName.
            this.ucSearchResult1.Initialize(this.deliveryOrderGrid1.GridView, "ToBeUpdate");

            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;

            InitUserControls();
            // Runs once now and is also registered below as an access-right listener, so the
            // design menu items and the location lock follow later changes to the user's rights.
            this.RefreshDesignReport();
            this.myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(deliveryOrderGrid1.GridView);
            // Double-clicking a grid row opens that delivery order when the checks in
            // GridView_DoubleClick pass.
            deliveryOrderGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);

            this.myUserAuthentication.AccessRight.AddListener(new Authentication.AccessRightListenerDelegate(this.RefreshDesignReport), this);

            HelpProvider.SetHelpTopic(this.panelHeader1, "Delivery_Order.htm#sal009");            
            // Writes an activity stream entry stating that the current login user opened this
            // window.
            ActivityStream.Activity.Log(dbSetting, "", 0, 0, Localization.Localizer.GetString(DeliveryOrderString.OpenedPrintDeliveryOrderListingWindow, myUserAuthentication.LoginUserID));
        }

        /// <summary>
        /// Saves the criteria on dispose as well as on Closing, so the settings are written even
        /// when the form is disposed without closing, and then releases the designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SaveCriteria();

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }        

        /// <summary>
        /// The setting name must match the one LoadCriteria reads, or the saved options would not
        /// come back the next time the form opens.
        /// </summary>
        private void SaveCriteria()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, (CustomSetting)this.myReportingCriteria, "DeliveryOrderDocumentListingReport.setting");
        }

        private void LoadCriteria()
        {
            // A null result, for example when nothing has been saved yet, falls back to a fresh
            // criteria object with default values.
            myReportingCriteria = (DeliveryOrderReportingCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "DeliveryOrderDocumentListingReport.setting");
            if (myReportingCriteria == null)
            {
                myReportingCriteria = new DeliveryOrderReportingCriteria();
            }

            // Each stored enum value is used directly as a combo index, which relies on the
            // constructor having added the items in enum order.
            this.cbEditGroupBy.SelectedIndex = (int)myReportingCriteria.GroupBy;
            this.cbEditSortBy.SelectedIndex = (int)myReportingCriteria.SortBy;
            this.ucSearchResult1.KeepSearchResult = myReportingCriteria.KeepSearchResult;
            this.chkEditShowCriteria.Checked = myReportingCriteria.IsShowCriteria;
            this.cbCancelledStatus.SelectedIndex = (int)myReportingCriteria.IsPrintCancelled;            
            this.cbEditReportType.SelectedIndex = (int)myReportingCriteria.ReportTypeOption;
            this.cbUOMOptions.SelectedIndex = (int)myReportingCriteria.UOMOption;
        }

        /// <summary>
        /// Hands each selector the matching filter object from myReportingCriteria. Searches read
        /// only these criteria and never the selectors, so this method must run after LoadCriteria
        /// has set myReportingCriteria.
        /// </summary>
        private void InitUserControls()
        {
            this.ucCurrencySelector1.Initialize(myDBSetting, myReportingCriteria.CurrencyFilter);
            this.ucDateSelector1.Initialize(myDBSetting, myReportingCriteria.DateFilter);
            this.ucDebtorSelector1.Initialize(myDBSetting, myReportingCriteria.DebtorFilter);
            this.ucSalesAgentSelector1.Initialize(myDBSetting, myReportingCriteria.AgentFilter);
            this.ucDeliveryOrderSelector1.Initialize(myDBSetting, myReportingCriteria.DocumentFilter);                        
            this.ucAreaSelector1.Initialize(myDBSetting, myReportingCriteria.AreaFilter);
            this.ucDebtorTypeSelector1.Initialize(myDBSetting, myReportingCriteria.DebtorTypeFilter);
            this.ucLocationSelector1.Initialize(myDBSetting, myReportingCriteria.SalesLocationFilter);
            this.ucLocationSelector1.LocationType = UCLocationType.DeliveryOrder;
        }

        #endregion

        #region SearchMethod

        /// <summary>
        /// Refills myDataTable from myReportingCriteria using the grid's column list, or every
        /// column when isSearchAll is true. It then adds the tick column if the command did not,
        /// derives month-year values from DocDate and rebinds the grid. The grid is unbound while
        /// the table fills. On an AppException the message is shown and the grid stays unbound.
        /// OnFormInquiry runs afterwards in both cases.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            // Cleared before the re-entrancy check, so even a call that is turned away makes the
            // next preview or print rebuild its data.
            this.oldDocKeyList = new ArrayList();

            if (myInSearch)
            {
                return;
            }
            myInSearch = true;
            // Commits any pending cell edit while the grid is still bound, before it is detached
            // from the table.
            deliveryOrderGrid1.EndEdit();
            this.deliveryOrderGrid1.DataSource = null;

            try
            {
                this.deliveryOrderGrid1.GridControl.MainView.UpdateCurrentRow();

                // Copies the keep-result choice into the criteria so the command sees it and it is
                // saved together with the other settings.
                myReportingCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;

                //Dynamically Load Columns
                string selectColumnList = this.deliveryOrderGrid1.BuildSQLColumnList(isSearchAll);
                myCommand.DocumentListingBasicSearch(myReportingCriteria, selectColumnList, myDataTable, "ToBeUpdate");
                // Adds the Boolean tick column, defaulting to false, only when the search did not
                // create one; GetSelectedDocKeys and the report handlers filter on this column.
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                {
                    AddNewColumn();
                }
                // Derives month-year values from each row's DocDate in the refilled table.
                CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                this.deliveryOrderGrid1.DataSource = myDataTable;
                // Marks the current results as coming from a basic search, so the next listing
                // report is built without advanced criteria.
                myAdvancedCriteria = null;
            }
            catch (CYDETOR.Application.AppException ex)
            {
                // After a failed search only the message is shown: the grid stays unbound and
                // myAdvancedCriteria keeps its earlier value.
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                // Cleared in finally so a failed search does not block the next one.
                myInSearch = false;
            }

            FormInquiryEventArgs e = new FormInquiryEventArgs(this, myDataTable);
            // Runs even after a failed search, and passes whatever the table holds at that point.
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Shows FormAdvancedSearch over the reusable myCriteria. Only when the user accepts does
        /// it search into myDataTable, fill the criteria memo with readable text, tick every row
        /// and run OnFormInquiry. Cancelling leaves the results, the report cache and
        /// myAdvancedCriteria as they were.
        /// </summary>
        private void AdvancedSearch()
        {
            if (myCriteria == null)
            {
                myCriteria = new DeliveryOrderAdvanceCriteria(myDBSetting);
            }
            // Seeds the dialog with the current keep-result choice; after OK, the dialog's value
            // is copied back to the search result control.
            myCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
            using (FormAdvancedSearch form = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {                                        
                    myAdvancedCriteria = myCriteria;
                    //Dynamically Load Columns
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    {
                        // Unlike BasicSearch, this path adds the tick column before the search
                        // runs instead of after it.
                        AddNewColumn();
                    }
                    this.memoEdit_Criteria.Lines = myCriteria.BuildReadableTextArray();
                    this.ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    System.Windows.Forms.Cursor originalCursor = System.Windows.Forms.Cursor.Current;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					// Cleared so the next preview or print rebuilds its data from the new results.
					oldDocKeyList = new ArrayList();
                    // Marks a search in progress, so a BasicSearch started meanwhile returns at
                    // once.
                    myInSearch = true;
                    try
                    {
                        //Dynamically Load Columns
                        string selectColumnList = this.deliveryOrderGrid1.BuildSQLColumnList(false);
                        // Uses the column list built with false, so the advanced search takes the
                        // grid's current columns even after myLoadAllColumns has become true.
                        myCommand.AdvanceSearch(myCriteria, selectColumnList, myDataTable, "ToBeUpdate");
                        CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                    }
                    catch (CYDETOR.Application.AppException ex)
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                    }
                    finally
                    {
                        // Runs in finally, so every row is ticked and the wait cursor is restored
                        // even when the search failed.
                        this.ucSearchResult1.CheckAll();
                        myInSearch = false;
                        Cursor.Current = originalCursor;
                    }

                    FormInquiryEventArgs e = new FormInquiryEventArgs(this, myDataTable);
                    myScriptObject.RunMethod("OnFormInquiry", new Type[] { e.GetType() }, new object[] { e });

                }
            }
        }

        /// <summary>
        /// Creates the nullable Boolean ToBeUpdate tick column, captioned Check and defaulting to
        /// false, on myDataTable.
        /// </summary>
        void AddNewColumn()
        {
            DataColumn dtColumn = new DataColumn();
            dtColumn.DataType = System.Type.GetType("System.Boolean");
            dtColumn.AllowDBNull = true;
            dtColumn.Caption = "Check";
            dtColumn.ColumnName = "ToBeUpdate";
            dtColumn.DefaultValue = false;
            myDataTable.Columns.Add(dtColumn);
        }

        /// <summary>
        /// Handles the grid's request to reload all columns: it sets myLoadAllColumns permanently
        /// and reruns the basic search with every column.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            this.BasicSearch(myLoadAllColumns);
        }

        #endregion 

        #region Properties

        /// <summary>
        /// The same table instance that the grid, the tick checks and the reports use.
        /// </summary>
        public DataTable ResultTable
        {
            get { return myDataTable; }
        }

        /// <summary>
        /// The live criteria object, which is also what preview and print pass to the report data
        /// source methods.
        /// </summary>
        public DeliveryOrderReportingCriteria DeliveryOrderReportingCriteria
        {
            get { return myReportingCriteria; }
        }

        public PanelControl PanelCriteria
        {
            get { return this.panelCriteria; }
        }

        public PanelControl PanelButtons
        {
            get { return this.panelButtons; }
        }

        public XtraTabControl TabControl
        {
            get { return this.tabControl1; }
        }

        public DeliveryOrderGrid DeliveryOrderGrid
        {
            get { return this.deliveryOrderGrid1; }
        }

        public SimpleButton ButtonInquiry
        {
            get { return this.sbtnInquiry; }
        }

        public PreviewButton ButtonPreview
        {
            get { return this.previewButton1; }
        }

        public PrintButton ButtonPrint
        {
            get { return this.printButton1; }
        }

        public SimpleButton ButtonToggleOptions
        {
            get { return this.sbtnToggleOptions; }
        }

        public SimpleButton ButtonClose
        {
            get { return sbtnClose; }
        }

        public UCDateSelector DateSelector
        {
            get { return this.ucDateSelector1; }
        }

        public UCDeliveryOrderSelector DeliveryOrderSelector
        {
            get { return this.ucDeliveryOrderSelector1; }
        }

        public UCDebtorSelector DebtorSelector
        {
            get { return this.ucDebtorSelector1; }
        }

        public UCDebtorTypeSelector DebtorTypeSelector
        {
            get { return this.ucDebtorTypeSelector1; }
        }        

        public UCSalesAgentSelector SalesAgentSelector
        {
            get { return this.ucSalesAgentSelector1; }
        }

        public UCCurrencySelector CurrencySelector
        {
            get { return this.ucCurrencySelector1; }
        }

        public UCAreaSelector AreaSelector
        {
            get { return this.ucAreaSelector1; }
        }

        public UCLocationSelector LocationSelector
        {
            get { return this.ucLocationSelector1; }
        }

        public ComboBoxEdit CancelStatusComboBoxEdit
        {
            get { return this.cbCancelledStatus; }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Public entry point that runs an inquiry exactly as the Inquiry button would, and does
        /// nothing while that button is disabled.
        /// </summary>
        public void Inquiry()
        {
            if (sbtnInquiry.Enabled)
            {
                this.sbtnInquiry.PerformClick();
            }
        }

        /// <summary>
        /// Hands group panel painting to GridViewHelper, along with the form's DB setting.
        /// </summary>
        private void deliveryOrderGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
        {
            GridViewHelper.DrawGroupPanelString(sender, e, true, myDBSetting);
        }       

        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            this.AdvancedSearch();
        }

        /// <summary>
        /// Saves the criteria when the form starts closing; Dispose saves them again afterwards.
        /// </summary>
        private void FormDOList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveCriteria();
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs a basic search, then applies the sort choice to the grid columns, ticks every row,
        /// shows the readable criteria and enables the options toggle only when the grid is bound.
        /// An empty report type stops the inquiry with a message before anything else runs.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            if (cbEditReportType.Text == "")
            {
                CYDETOR.Application.AppMessage.ShowInformationMessage(this, Localization.Localizer.GetString(DeliveryOrderStringId.InfoMessage_ReportTypeDoesNotSelected));
                return;
            }

            // Passes myLoadAllColumns, so once the grid has asked for all columns, every later
            // inquiry loads them too.
            BasicSearch(myLoadAllColumns);

            // Logs the inquiry together with the criteria's readable text; this also happens when
            // the search raised an AppException.
            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localization.Localizer.GetString(DeliveryOrderString.InquiredPrintDeliveryOrderListing, myUserAuthentication.LoginUserID), myReportingCriteria.ReadableText);

            if (cbEditSortBy.Text != "")
            {
                // Index 1 sorts ascending by DocDate and index 0 ascending by DocNo, each clearing
                // the other column's sort; any other index leaves the grid's sort as it is.
                if (cbEditSortBy.SelectedIndex == 1)
                {
                    this.deliveryOrderGrid1.GridView.Columns["DocDate"].SortOrder = ColumnSortOrder.Ascending;
                    this.deliveryOrderGrid1.GridView.Columns["DocNo"].SortOrder = ColumnSortOrder.None;
                }
                else if (cbEditSortBy.SelectedIndex == 0)
                {
                    this.deliveryOrderGrid1.GridView.Columns["DocNo"].SortOrder = ColumnSortOrder.Ascending;
                    this.deliveryOrderGrid1.GridView.Columns["DocDate"].SortOrder = ColumnSortOrder.None;
                }
            }

            // Ticks every result row so that preview and print cover all the found documents by
            // default.
            this.ucSearchResult1.CheckAll();

            this.memoEdit_Criteria.Lines = myReportingCriteria.ReadableTextArray;

            // deliveryOrderGrid1.DataSource stays null after a failed search, which leaves the
            // options toggle disabled.
            this.sbtnToggleOptions.Enabled = deliveryOrderGrid1.DataSource != null;
        }

        private void cbEditGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The null guard covers calls made before LoadCriteria has assigned
            // myReportingCriteria.
            if (myReportingCriteria != null)
            {
                myReportingCriteria.GroupBy = (ListingGroupByOption)cbEditGroupBy.SelectedIndex;
            }
        }

        private void cbEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria == null)
            {
                return;
            }
            // Writes to the criteria only when the new index differs from the stored sort.
            if ((int)myReportingCriteria.SortBy != cbEditSortBy.SelectedIndex)
            {
                myReportingCriteria.SortBy = (ListingSortByOption)cbEditSortBy.SelectedIndex;
            }

            // Applies the same column sort rule as sbtnInquiry_Click, so changing this combo
            // re-sorts the current results straight away.
            if (cbEditSortBy.Text != "")
            {
                if (cbEditSortBy.SelectedIndex == 1)
                {
                    this.deliveryOrderGrid1.GridView.Columns["DocDate"].SortOrder = ColumnSortOrder.Ascending;
                    this.deliveryOrderGrid1.GridView.Columns["DocNo"].SortOrder = ColumnSortOrder.None;
                }
                else if (cbEditSortBy.SelectedIndex == 0)
                {
                    this.deliveryOrderGrid1.GridView.Columns["DocNo"].SortOrder = ColumnSortOrder.Ascending;
                    this.deliveryOrderGrid1.GridView.Columns["DocDate"].SortOrder = ColumnSortOrder.None;
                }
            }
        }

        /// <summary>
        /// Maps index 0 to the batch document report and index 1 to the listing report. It stores
        /// the choice and points both the print and preview buttons at the matching report type
        /// name and DB setting; any other index changes nothing. Unlike the other combo handlers it
        /// has no null guard, so myReportingCriteria must be set before this index changes.
        /// </summary>
        private void cbEditReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbEditReportType.SelectedIndex == 0)
            {
                myReportingCriteria.ReportTypeOption = DeliveryOrderListingReportTypeOption.BatchPrintDeliveryOrder;

                this.printButton1.ReportType = "Delivery Order Document";
                this.printButton1.SetDBSetting(myDBSetting);
                this.previewButton1.ReportType = "Delivery Order Document";
                this.previewButton1.SetDBSetting(myDBSetting);
            }
            else if (cbEditReportType.SelectedIndex == 1)
            {
                myReportingCriteria.ReportTypeOption = DeliveryOrderListingReportTypeOption.PrintDeliveryOrderListing;

                this.printButton1.ReportType = "Delivery Order Listing";
                this.printButton1.SetDBSetting(myDBSetting);
                this.previewButton1.ReportType = "Delivery Order Listing";
                this.previewButton1.SetDBSetting(myDBSetting);
            }
        }

        private void cbCancelledStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                // Stores the cancelled-document choice by casting the combo index to
                // CancelledDocumentOption.
                this.myReportingCriteria.IsPrintCancelled = (CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption)cbCancelledStatus.SelectedIndex;
            }
        }

        private void chkEditShowCriteria_CheckedChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                this.myReportingCriteria.IsShowCriteria = this.chkEditShowCriteria.Checked;
            }
        }

        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            // Flips the visibility of the criteria panel, then sets the button text to either hide
            // or show options to match the new state.
            panelCriteria.Visible = !panelCriteria.Visible;
            if (panelCriteria.Visible)
            {
                this.sbtnToggleOptions.Text = CYDETOR.Localization.Localizer.GetString(DeliveryOrderStringId.Code_HideOptions);
            }
            else
            {
                this.sbtnToggleOptions.Text = CYDETOR.Localization.Localizer.GetString(DeliveryOrderStringId.Code_ShowOptions);
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Lays out the criteria panel for the enabled modules, subscribes to later module changes,
        /// and then runs the OnFormInitialize script so scripts see the final layout.
        /// </summary>
        private void FormDOPrintSearch_Load(object sender, EventArgs e)
        {
            this.SetModuleFeature();

            // The listener lays the panel out again through InvokeModuleFeature whenever the
            // module settings change.
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);

            FormInitialize();
        }

        private void FormInitialize()
        {
            // Builds the initialize argument and calls the OnFormInitialize script method with it.
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }       

        /// <summary>
        /// Works because the designer sets KeyPreview to true, so the form sees keys before the
        /// focused control. F9 runs an inquiry, F8 previews, F7 prints and F6 toggles the options,
        /// each only while its button is enabled.
        /// </summary>
        private void FormDOPrintSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sbtnInquiry.Enabled)
                {
                    this.sbtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (previewButton1.Enabled)
                {
                    this.previewButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (printButton1.Enabled)
                {
                    this.printButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled)
                {
                    this.sbtnToggleOptions.PerformClick();
                }
            }
        }

        /// <summary>
        /// Previews the ticked documents with the report chosen in cbEditReportType: index 0 gives
        /// the batch document report and index 1 the listing report, and other indexes do nothing
        /// after the empty-selection check. Each branch checks access rights first, then either
        /// rebuilds or reuses oldDataSource before handing it to ReportTool.
        /// </summary>
        private void previewButton1_Preview(object sender, PrintEventArgs e)
        {
            long[] docKeyList = GetSelectedDocKeys();

            // With no ticked row, the user is told and DialogResult is reset to None so that this
            // click does not end the dialog.
            if (docKeyList.Length == 0)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localization.Localizer.GetString(DeliveryOrderStringId.ErrorMessage_DeliveryOrderDoesNotSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            if (cbEditReportType.SelectedIndex == 0)
            {
                // Returns without previewing when the user lacks the document preview right.
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_DOC_REPORT_PREVIEW", this))
                {
                    return;
                }

                // When the printed-document policy is on, each ticked row whose print count is
                // above zero also needs the printed-preview right. The first such row the user may
                // not preview stops the whole preview.
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    DataRow[] selectedInfo = myDataTable.Select("ToBeUpdate = True");
                    foreach (DataRow row in selectedInfo)
                    {
                        int printCount = CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "DO", CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                        if (printCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_PRINTED_PREVIEW", this, Localization.Localizer.GetString(InvoicingStringId.ErrMsg_NoAccessRight_PreviewDocument, row["DocNo"].ToString())))
                        {
                            return;
                        }
                    }
                }
               

                System.Windows.Forms.Cursor originaCursor = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                bool isSameCriteria = false;
                DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = TRUE");
                // Here isSameCriteria being true means the cache must be rebuilt. It stays false
                // only when the last build was a batch document report, the ticked count equals
                // the cached key count and every ticked DocKey is in the cache. Example: with
                // cached keys 10 and 11, ticking 10 and 11 reuses the cache, while ticking 10 and
                // 12, or any three rows, rebuilds it.
                if (selectedRows.Length == oldDocKeyList.Count && oldReportType == (int)DeliveryOrderListingReportTypeOption.BatchPrintDeliveryOrder)
                {
                    foreach (DataRow row in selectedRows)
                    {
                        if (!oldDocKeyList.Contains(row["DocKey"].ToString()))
                        {
                            isSameCriteria = true;
                            break;
                        }
                    }
                }
                else
                {
                    isSameCriteria = true;
                }

                if (isSameCriteria == true)
                {
                    //last report detail use post report data to create
                    oldDataSource = myCommand.GetReportDataSource(docKeyList, DeliveryOrderReportingCriteria);
                    // Records the keys and report type of the new data so the next preview or
                    // print can compare against them; print and preview share these fields.
                    oldDocKeyList = new ArrayList();
                    foreach (DataRow row in selectedRows)
                    {
                        oldDocKeyList.Add(row["DocKey"].ToString());
                    }
                    oldReportType = (int)DeliveryOrderListingReportTypeOption.BatchPrintDeliveryOrder;
                }
                // Carries the print and export right ids and the criteria text into the preview.
                // Only this batch branch sets the print-count table and attaches CheckBeforePrint
                // and CheckBeforeExport.
                ReportInfo info = new ReportInfo(Localization.Localizer.GetString(DeliveryOrderString.BatchPrintDeliveryOrder), "INV_SALES_DO_DOC_REPORT_PRINT", "INV_SALES_DO_DOC_REPORT_EXPORT", myReportingCriteria.ReadableText);
                info.UpdatePrintCountTableName = "DO";
                info.CheckBeforePrintEvent += CheckBeforePrint;
                info.CheckBeforeExportEvent += CheckBeforeExport;
                ReportTool.PreviewReport(previewButton1.ReportType, oldDataSource, myDBSetting, e.DefaultReport, false, myCommand.GetBasicReportOption(), info);
                // Restores the cursor after PreviewReport returns.
                Cursor.Current = originaCursor;

            }
            else if (cbEditReportType.SelectedIndex == 1)
            {
                // Returns without previewing when the user lacks the listing preview right; the
                // listing report has no printed-document check.
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_LISTING_REPORT_PREVIEW", this))
                {
                    return;
                }
                System.Windows.Forms.Cursor originaCursor = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                bool isSameCriteria = false;
                DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = TRUE");
                // The listing cache is reused only when group-by, sort-by and show-criteria also
                // match their cached values and the last build was a listing. For example,
                // changing only the group-by combo after a preview forces a rebuild.
                if (selectedRows.Length == oldDocKeyList.Count && oldGroupBy == myReportingCriteria.GroupBy && oldSortBy == myReportingCriteria.SortBy && oldReportType == (int)DeliveryOrderListingReportTypeOption.PrintDeliveryOrderListing && oldShowCriteria == myReportingCriteria.IsShowCriteria)
                {
                    foreach (DataRow row in selectedRows)
                    {
                        if (!oldDocKeyList.Contains(row["DocKey"].ToString()))
                        {
                            isSameCriteria = true;
                            break;
                        }
                    }
                }
                else
                {
                    isSameCriteria = true;
                }

                if (isSameCriteria == true)
                {
                    // Remembers the options the new listing data is built with, for the next
                    // comparison.
                    oldGroupBy = myReportingCriteria.GroupBy;
                    oldSortBy = myReportingCriteria.SortBy;
                    oldShowCriteria = myReportingCriteria.IsShowCriteria;
                    //last report detail use post report data to create
                    oldDataSource = myCommand.GetDocumentListingReportDataSource(docKeyList, DeliveryOrderReportingCriteria, myAdvancedCriteria);
                    // Refreshes the cached key list from the currently ticked rows.
                    oldDocKeyList = new ArrayList();
                    foreach (DataRow row in selectedRows)
                    {
                        oldDocKeyList.Add(row["DocKey"].ToString());
                    }
                    oldReportType = (int)DeliveryOrderListingReportTypeOption.PrintDeliveryOrderListing;
                }
                // The listing ReportInfo gets no print-count table and no check handlers.
                ReportInfo info = new ReportInfo(Localization.Localizer.GetString(DeliveryOrderString.PrintDeliveryOrderListing), "INV_SALES_DO_LISTING_REPORT_PRINT", "INV_SALES_DO_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);
                ReportTool.PreviewReport(previewButton1.ReportType, oldDataSource, myDBSetting, e.DefaultReport, false, myCommand.GetBasicReportOption(), info);

                Cursor.Current = originaCursor;
            }
        }

        /// <summary>
        /// Called through the ReportInfo before printing from the batch preview. With the
        /// printed-document policy on, it returns false at the first ticked row that has been
        /// printed at least once and for which the user lacks the printed-print right, and true
        /// otherwise. It reads the ticks from myDataTable at the time of the call.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = True");
                foreach (DataRow row in selectedRows)
                {
                    int printCount = CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "DO", CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                    if (printCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_PRINTED_PRINT", this, Localization.Localizer.GetString(InvoicingStringId.ErrMsg_NoAccessRight_PrintDocument, row["DocNo"].ToString())))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same rule as CheckBeforePrint, but for export, using the printed-export right and its
        /// message.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = True");
                foreach (DataRow row in selectedRows)
                {
                    int printCount = CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "DO", CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                    if (printCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_PRINTED_EXPORT", this, Localization.Localizer.GetString(InvoicingStringId.ErrMsg_NoAccessRight_ExportDocument, row["DocNo"].ToString())))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Prints the ticked documents with the same branching, empty-selection check and shared
        /// cache as previewButton1_Preview, but it checks the print rights and calls
        /// ReportTool.PrintReport.
        /// </summary>
        private void printButton1_Print(object sender, PrintEventArgs e)
        {
            long[] docKeyList = GetSelectedDocKeys();

            if (docKeyList.Length == 0)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localization.Localizer.GetString(DeliveryOrderStringId.ErrorMessage_DeliveryOrderDoesNotSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            if (cbEditReportType.SelectedIndex == 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_DOC_REPORT_PRINT", this))
                {
                    return;
                }

                // Any ticked row that has already been printed needs the printed-print right; one
                // refusal cancels the whole print.
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    DataRow[] selectedInfo = myDataTable.Select("ToBeUpdate = True");
                    foreach (DataRow row in selectedInfo)
                    {
                        int printCount = CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "DO", CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                        if (printCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_PRINTED_PRINT", this, Localization.Localizer.GetString(InvoicingStringId.ErrMsg_NoAccessRight_PrintDocument, row["DocNo"].ToString())))
                        {
                            return;
                        }
                    }
                }

                System.Windows.Forms.Cursor originaCursor = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                bool isSameCriteria = false;
                DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = TRUE");

                // Same rebuild test as in preview, so printing right after previewing the same
                // ticked rows reuses the preview's data.
                if (selectedRows.Length == oldDocKeyList.Count && oldReportType == (int)DeliveryOrderListingReportTypeOption.BatchPrintDeliveryOrder)
                {
                    foreach (DataRow row in selectedRows)
                    {
                        if (!oldDocKeyList.Contains(row["DocKey"].ToString()))
                        {
                            isSameCriteria = true;
                            break;
                        }
                    }
                }
                else
                {
                    isSameCriteria = true;
                }

                if (isSameCriteria == true)
                {
                    //last report detail use post report data to create
                    oldDataSource = myCommand.GetReportDataSource(docKeyList, DeliveryOrderReportingCriteria);
                    oldDocKeyList = new ArrayList();
                    foreach (DataRow row in selectedRows)
                    {
                        oldDocKeyList.Add(row["DocKey"].ToString());
                    }
                    oldReportType = (int)DeliveryOrderListingReportTypeOption.BatchPrintDeliveryOrder;
                }
                ReportInfo info = new ReportInfo(Localization.Localizer.GetString(DeliveryOrderString.BatchPrintDeliveryOrder), "INV_SALES_DO_DOC_REPORT_PRINT", "INV_SALES_DO_DOC_REPORT_EXPORT", myReportingCriteria.ReadableText);
                // The print-count table is set for document printing only, not for the listing.
                info.UpdatePrintCountTableName = "DO";
                ReportTool.PrintReport(printButton1.ReportType, oldDataSource, myDBSetting, e.DefaultReport, myCommand.GetBasicReportOption(), info);
                Cursor.Current = originaCursor;
            }
            else if (cbEditReportType.SelectedIndex == 1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_LISTING_REPORT_PRINT", this))
                {
                    return;
                }
                System.Windows.Forms.Cursor originaCursor = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                bool isSameCriteria = false;
                DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = TRUE");
                // Same listing cache test as in preview: the ticked keys plus the group-by,
                // sort-by, show-criteria and report type values.
                if (selectedRows.Length == oldDocKeyList.Count && oldGroupBy == myReportingCriteria.GroupBy && oldSortBy == myReportingCriteria.SortBy && oldReportType == (int)DeliveryOrderListingReportTypeOption.PrintDeliveryOrderListing && oldShowCriteria == myReportingCriteria.IsShowCriteria)
                {
                    foreach (DataRow row in selectedRows)
                    {
                        if (!oldDocKeyList.Contains(row["DocKey"].ToString()))
                        {
                            isSameCriteria = true;
                            break;
                        }
                    }
                }
                else
                {
                    isSameCriteria = true;
                }

                if (isSameCriteria == true)
                {
                    oldGroupBy = myReportingCriteria.GroupBy;
                    oldSortBy = myReportingCriteria.SortBy;
                    oldShowCriteria = myReportingCriteria.IsShowCriteria;
                    //last report detail use post report data to create
                    oldDataSource = myCommand.GetDocumentListingReportDataSource(docKeyList, DeliveryOrderReportingCriteria, myAdvancedCriteria);
                    oldDocKeyList = new ArrayList();
                    foreach (DataRow row in selectedRows)
                    {
                        oldDocKeyList.Add(row["DocKey"].ToString());
                    }
                    oldReportType = (int)DeliveryOrderListingReportTypeOption.PrintDeliveryOrderListing;
                }
                ReportInfo info = new ReportInfo(Localization.Localizer.GetString(DeliveryOrderString.PrintDeliveryOrderListing), "INV_SALES_DO_LISTING_REPORT_PRINT", "INV_SALES_DO_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);
                ReportTool.PrintReport(printButton1.ReportType, oldDataSource, myDBSetting, e.DefaultReport, myCommand.GetBasicReportOption(), info);

                Cursor.Current = originaCursor;
            }
        }

        /// <summary>
        /// Opens the report designer for the document report type name that index 0 assigns to the
        /// print and preview buttons.
        /// </summary>
        private void barBtnDesignDocumentStyleReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReportTool.DesignReport("Delivery Order Document", myDBSetting);
        }

        /// <summary>
        /// Opens the report designer for the listing report type name that index 1 assigns to the
        /// buttons.
        /// </summary>
        private void barBtnDesignListingStyleReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReportTool.DesignReport("Delivery Order Listing", myDBSetting);
        }      

        /// <summary>
        /// Posts pending grid edits first, so a tick the user has just clicked counts, then
        /// collects the DocKey of every row whose ToBeUpdate is true.
        /// </summary>
        public long[] GetSelectedDocKeys()
        {
            GridViewUtils.UpdateData(deliveryOrderGrid1.GridView);
            long[] docKeyList = new long[0];
            // Returns an empty array when no row is ticked, whichever row has focus. Callers treat
            // an empty result as "nothing selected".
            if (myDataTable.Select("ToBeUpdate = True").Length > 0)
            {
                docKeyList = Misc.DataTableHelper.GetSelectedKeyArray("ToBeUpdate", "DocKey", myDataTable);
            }

            return docKeyList;
        }

        /// <summary>
        /// Commits the grid edit, then lists the DocNo of each row that is not deleted and whose
        /// tick is set; rows with a null tick are skipped.
        /// </summary>
        public string[] GetSelectedDocNos()
        {
            deliveryOrderGrid1.EndEdit();
            List<string> docNoList = new List<string>();
            foreach (DataRow row in myDataTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted && !row.IsNull("ToBeUpdate") && System.Convert.ToBoolean(row["ToBeUpdate"]))
                {
                    docNoList.Add(row["DocNo"].ToString());
                }
            }
            return docNoList.ToArray();
        }

        /// <summary>
        /// Shows or hides both design menu items according to the TOOLS_RPT_SHOW right. When the
        /// location policy is on, it locks the location selector to the user's main location;
        /// otherwise it enables the selector again. Runs from the constructor and again from the
        /// access-right listener.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            bool isDesign = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignDocumentStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(isDesign);
            this.barBtnDesignListingStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(isDesign);

            if (ucLocationSelector1 == null)
                return;

            myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight;

            if (myFilterByLocation)
            {
                // A Range whose From and To are both the main location limits the filter to that
                // single location. ApplyFilter pushes it into the selector, which is then disabled
                // so the user cannot widen it.
                ucLocationSelector1.Filter.Type = FilterType.Range;
                ucLocationSelector1.Filter.From = myUserAuthentication.MainLocation;
                ucLocationSelector1.Filter.To = myUserAuthentication.MainLocation;
                ucLocationSelector1.ApplyFilter();
                ucLocationSelector1.Enabled = false;
            }
            else
                ucLocationSelector1.Enabled = true;
        }

        /// <summary>
        /// Opens the focused row of the grid's focused view as a DO document by its DocKey; nothing
        /// happens when no data row is focused, for example when a group row has focus.
        /// </summary>
        void GoToDocument()
        {
            ColumnView view = (ColumnView)deliveryOrderGrid1.GridControl.FocusedView;
            DataRow row = view.GetDataRow(view.FocusedRowHandle);
            if (row != null)
            {
                string docType = "DO";
                long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(this.myDBSetting, docType, docKey);
            }
        }

        /// <summary>
        /// Drills down only for a left-button double click that lands on a row, and only when the
        /// user holds the drill-down right.
        /// </summary>
        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }

            if (GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow &&
                myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        /// <summary>
        /// Hides the analysis options group, then picks one of four layouts from the multi-currency
        /// and multi-location flags; the four branches cover every combination. Each layout shows
        /// or hides the currency and location rows and moves the rows below them. Each coordinate
        /// is a 96-DPI design value scaled by AutoScaleDimensions over 96: with AutoScaleDimensions
        /// of 120 by 120, x 8 becomes 10 and y 132 becomes 165.
        /// </summary>
        private void SetModuleFeature()
        {
            CYDETOR.TelroNex.Controller.ModuleController controller = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            int LblCurLocX, LblCurLocY;
            int CBCurLocX, CBCurLocY;
            int LblLocX, LblLocY;
            int CBLocX, CBLocY;
            int LblAreaX, LblAreaY;
            int CBAreaX, CBAreaY;
            int LblCancelLocX, LblCancelLocY;
            int CBCancelLocX, CBCancelLocY;
            int btnAdvSearLocX, btnAdvSearLocY;
            int gbCriteriaLocX, gbCriteriaLocY;
            int pnCriteriaSizeX, pnCriteriaSizeY;

            gbAnalysisOptions.Visible = false;

            // Neither module enabled: area takes the first row at 132, cancelled status the next
            // at 154, and the panel shrinks to 220 high. Each selector sits at x 132, 2 units
            // above its label.
            if (!controller.MultiCurrency.Enable && !controller.MultiLocationStock.Enable)
            {
                this.lblCurrency.Visible = false;
                this.ucCurrencySelector1.Visible = false;
                this.lblSalesLocation.Visible = false;
                this.ucLocationSelector1.Visible = false;

                LblAreaX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8, 0));
                LblAreaY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 132, 0));
                this.lblArea.Location = new Point(LblAreaX, LblAreaY);

                CBAreaX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 132, 0));
                CBAreaY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 130, 0));
                this.ucAreaSelector1.Location = new Point(CBAreaX, CBAreaY);

                LblCancelLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8, 0));
                LblCancelLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 154, 0));
                this.lblCancelled.Location = new Point(LblCancelLocX, LblCancelLocY);

                CBCancelLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 132, 0));
                CBCancelLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 152, 0));
                this.cbCancelledStatus.Location = new Point(CBCancelLocX, CBCancelLocY);

                btnAdvSearLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 382, 0));
                btnAdvSearLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 152, 0));
                this.simpleButtonAdvanceSearch.Location = new Point(btnAdvSearLocX, btnAdvSearLocY);

                gbCriteriaLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 506, 0));
                gbCriteriaLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 180, 0));
                // These two values set the search criteria group's size, not a position.
                this.groupBox_SearchCriteria.Size = new Size(gbCriteriaLocX, gbCriteriaLocY);

                pnCriteriaSizeX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 792, 0));
                pnCriteriaSizeY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 220, 0));
                this.panelCriteria.Size = new Size(pnCriteriaSizeX, pnCriteriaSizeY);
            }
            else if (controller.MultiCurrency.Enable && controller.MultiLocationStock.Enable)
            {
                // Both modules enabled: currency, area, location and cancelled status take rows at
                // 132, 154, 176 and 200, and the panel grows to 266 high.
                this.lblCurrency.Visible = true;
                this.ucCurrencySelector1.Visible = true;
                this.lblSalesLocation.Visible = true;
                this.ucLocationSelector1.Visible = true;

                LblCurLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8, 0));
                LblCurLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 132, 0));
                this.lblCurrency.Location = new Point(LblCurLocX, LblCurLocY);

                CBCurLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 132, 0));
                CBCurLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 130, 0));
                this.ucCurrencySelector1.Location = new Point(CBCurLocX, CBCurLocY);

                LblAreaX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8, 0));
                LblAreaY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 154, 0));
                this.lblArea.Location = new Point(LblAreaX, LblAreaY);

                CBAreaX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 132, 0));
                CBAreaY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 152, 0));
                this.ucAreaSelector1.Location = new Point(CBAreaX, CBAreaY);

                LblLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8, 0));
                LblLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 176, 0));
                this.lblSalesLocation.Location = new Point(LblLocX, LblLocY);

                CBLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 132, 0));
                CBLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 174, 0));
                this.ucLocationSelector1.Location = new Point(CBLocX, CBLocY);

                LblCancelLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8, 0));
                LblCancelLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 200, 0));
                this.lblCancelled.Location = new Point(LblCancelLocX, LblCancelLocY);

                CBCancelLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 132, 0));
                CBCancelLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 198, 0));
                this.cbCancelledStatus.Location = new Point(CBCancelLocX, CBCancelLocY);

                btnAdvSearLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 382, 0));
                btnAdvSearLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 196, 0));
                this.simpleButtonAdvanceSearch.Location = new Point(btnAdvSearLocX, btnAdvSearLocY);

                gbCriteriaLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 506, 0));
                gbCriteriaLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 224, 0));
                this.groupBox_SearchCriteria.Size = new Size(gbCriteriaLocX, gbCriteriaLocY);

                pnCriteriaSizeX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 792, 0));
                pnCriteriaSizeY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 266, 0));
                this.panelCriteria.Size = new Size(pnCriteriaSizeX, pnCriteriaSizeY);
            }
            else if (controller.MultiCurrency.Enable && !controller.MultiLocationStock.Enable)
            {
                // Currency only: the currency, area and cancelled status rows sit at 132, 154 and
                // 176, and the panel is 240 high.
                this.lblCurrency.Visible = true;
                this.ucCurrencySelector1.Visible = true;
                this.lblSalesLocation.Visible = false;
                this.ucLocationSelector1.Visible = false;

                LblCurLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8, 0));
                LblCurLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 132, 0));
                this.lblCurrency.Location = new Point(LblCurLocX, LblCurLocY);

                CBCurLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 132, 0));
                CBCurLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 130, 0));
                this.ucCurrencySelector1.Location = new Point(CBCurLocX, CBCurLocY);

                LblAreaX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8, 0));
                LblAreaY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 154, 0));
                this.lblArea.Location = new Point(LblAreaX, LblAreaY);

                CBAreaX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 132, 0));
                CBAreaY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 152, 0));
                this.ucAreaSelector1.Location = new Point(CBAreaX, CBAreaY);

                LblCancelLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8, 0));
                LblCancelLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 176, 0));
                this.lblCancelled.Location = new Point(LblCancelLocX, LblCancelLocY);

                CBCancelLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 132, 0));
                CBCancelLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 174, 0));
                this.cbCancelledStatus.Location = new Point(CBCancelLocX, CBCancelLocY);

                btnAdvSearLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 382, 0));
                btnAdvSearLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 172, 0));
                this.simpleButtonAdvanceSearch.Location = new Point(btnAdvSearLocX, btnAdvSearLocY);

                gbCriteriaLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 506, 0));
                gbCriteriaLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 200, 0));
                this.groupBox_SearchCriteria.Size = new Size(gbCriteriaLocX, gbCriteriaLocY);

                pnCriteriaSizeX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 792, 0));
                pnCriteriaSizeY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 240, 0));
                this.panelCriteria.Size = new Size(pnCriteriaSizeX, pnCriteriaSizeY);
            }
            else if (!controller.MultiCurrency.Enable && controller.MultiLocationStock.Enable)
            {
                // Location only: the area, location and cancelled status rows sit at 132, 154 and
                // 176, and the panel is 240 high.
                this.lblCurrency.Visible = false;
                this.ucCurrencySelector1.Visible = false;
                this.lblSalesLocation.Visible = true;
                this.ucLocationSelector1.Visible = true;

                LblAreaX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8, 0));
                LblAreaY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 132, 0));
                this.lblArea.Location = new Point(LblAreaX, LblAreaY);

                CBAreaX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 132, 0));
                CBAreaY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 130, 0));
                this.ucAreaSelector1.Location = new Point(CBAreaX, CBAreaY);

                LblLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8, 0));
                LblLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 154, 0));
                this.lblSalesLocation.Location = new Point(LblLocX, LblLocY);

                CBLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 132, 0));
                CBLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 152, 0));
                this.ucLocationSelector1.Location = new Point(CBLocX, CBLocY);

                LblCancelLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8, 0));
                LblCancelLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 176, 0));
                this.lblCancelled.Location = new Point(LblCancelLocX, LblCancelLocY);

                CBCancelLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 132, 0));
                CBCancelLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 174, 0));
                this.cbCancelledStatus.Location = new Point(CBCancelLocX, CBCancelLocY);

                btnAdvSearLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 382, 0));
                btnAdvSearLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 172, 0));
                this.simpleButtonAdvanceSearch.Location = new Point(btnAdvSearLocX, btnAdvSearLocY);

                gbCriteriaLocX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 506, 0));
                gbCriteriaLocY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 200, 0));
                this.groupBox_SearchCriteria.Size = new Size(gbCriteriaLocX, gbCriteriaLocY);

                pnCriteriaSizeX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 792, 0));
                pnCriteriaSizeY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 240, 0));
                this.panelCriteria.Size = new Size(pnCriteriaSizeX, pnCriteriaSizeY);
            }
        }
        #endregion

        /// <summary>
        /// Queues SetModuleFeature on the form's thread with BeginInvoke instead of running it
        /// inside the listener call.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Stores the unit-of-measure choice by index. SetModuleFeature hides the group holding
        /// this combo, so the user cannot change it on this form, but LoadCriteria still sets it
        /// from the saved criteria.
        /// </summary>
        private void cbUOMOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                myReportingCriteria.UOMOption = (UOMOption)this.cbUOMOptions.SelectedIndex;
            }
        }
    }
}
