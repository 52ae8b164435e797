/*
 * Lets a user filter AR invoices, view the matches in a checkable grid, and preview or print an
 * "AR Invoice Listing" report for the checked rows. The constructor loads the saved criteria into
 * the filter controls, then sets up grid columns, summaries and a layout that depends on whether
 * multi-currency is enabled. The control event handlers keep the criteria object in step with the
 * controls. An inquiry, basic or advanced, fills the one shared DataTable through
 * ARInvoiceReportCommand, makes sure the ToBeUpdate check column exists, rebinds the grid and runs
 * the script's OnFormInquiry. Preview and print pass the keys of the checked rows, together with
 * the criteria, to the report data source. The criteria are saved to a user setting on Closing and
 * again in Dispose.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.TelroNex.Report;
using System.Drawing;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Application;
using System.Text;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.Help;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    /// <summary>
    /// The form keeps one reporting-criteria object, one result table and one report command for
    /// its whole lifetime. Every search, preview and print reads these shared fields, not fresh
    /// copies.
    /// </summary>
    [CYDETOR.Application.SingleInstanceThreadForm]
    public class FormARInvoicePrintListing : DevExpress.XtraEditors.XtraForm
    {
        #region FormEvent

        /// <summary>
        /// Bundles the form's main panels, tab control, grid, the form itself and its report
        /// command, so that script methods run through myScriptObject can reach and change the UI.
        /// The values are fixed at construction and exposed only through getters.
        /// </summary>
        public class FormEventArgs
        {
            private PanelControl myPanelCriteria;
            private PanelControl myPanelButtons;
            private DevExpress.XtraTab.XtraTabControl myTabControl;
            private GridControl myGridControl;
            private FormARInvoicePrintListing myForm;
            private ARInvoiceReportCommand myCommand;

            public FormEventArgs(PanelControl pnlCriteria, PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl, GridControl gridControl, FormARInvoicePrintListing form, ARInvoiceReportCommand cmd)
            {
                myPanelCriteria = pnlCriteria;
                myPanelButtons = pnlButtons;
                myTabControl = tabControl;
                myGridControl = gridControl;
                myForm = form;
                myCommand = cmd;
            }

            public ARInvoiceReportCommand Command
            {
                get { return myCommand; }
            }

            public PanelControl PanelCriteria
            {
                get { return myPanelCriteria; }
            }

            public PanelControl PanelButtons
            {
                get { return myPanelButtons; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myTabControl; }
            }

            public GridControl GridControl
            {
                get { return myGridControl; }
            }

            public FormARInvoicePrintListing Form
            {
                get { return myForm; }
            }
        }

        /// <summary>
        /// Adds nothing to its base class. Its distinct type is what the Load handler puts in the
        /// parameter-type array when it runs the script's OnFormInitialize method.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(PanelControl pnlCriteria, PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl, GridControl gridControl, FormARInvoicePrintListing form, ARInvoiceReportCommand cmd)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
            }
        }

        /// <summary>
        /// Passed to the script's OnFormInquiry after a basic or advanced search. It carries the
        /// same table instance that is bound to the grid.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            private DataTable myResultTable;
            public FormInquiryEventArgs(PanelControl pnlCriteria, PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl, GridControl gridControl, FormARInvoicePrintListing form, DataTable resultTable, ARInvoiceReportCommand cmd)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
                myResultTable = resultTable;
            }

            public DataTable ResultTable
            {
                get { return myResultTable; }
            }
        }

        #endregion FormEvent

        /// <summary>
        /// Static, so every instance of this form shares one value. The ColumnName property reads
        /// it.
        /// </summary>
        public static string myColumnName;

        private DBSetting myDBSetting;
        /// <summary>
        /// The single result table for this form. Searches fill it in place and the grid is rebound
        /// to it, so MasterDataTable, the selection properties and the report calls all see the
        /// latest search.
        /// </summary>
        private DataTable myDataTable;
        private ARInvoiceReportCommand myCommand;
        /// <summary>
        /// Advanced-search criteria. It is created on first use in AdvanceSearch and then kept, so
        /// the dialog reopens with the previous choices.
        /// </summary>
        private ARInvoiceAdvanceCriteria myCriteria;
        /// <summary>
        /// Re-entry guard for BasicSearch. While it is true, a nested call returns at once without
        /// searching.
        /// </summary>
        private bool myInSearch = false;

        /// <summary>
        /// Basic criteria edited through the filter controls. They are loaded from and saved to the
        /// user setting file, and passed to the report data source for preview and print.
        /// </summary>
        private ARInvoiceReportingCriteria myReportingCriteria;

        /// <summary>
        /// Set once the grid layout customizer calls ReloadAllColumns. From then on
        /// sbtnInquiry_Click passes true to BasicSearch, which forwards it to BuildSQLColumns.
        /// </summary>
        private bool myLoadAllColumns = false;

        /// <summary>
        /// Kept so that Dispose can remove the same delegate instance that the Load handler added
        /// to the module controller.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// Tracks mouse buttons on gridView1, so that a double-click drills down only when the left
        /// button was pressed.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;

        /// <summary>
        /// Script object for ARInvoicePrintListingReport. Its OnFormInitialize and OnFormInquiry
        /// methods are run with the event-args types declared above.
        /// </summary>
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;

        #region Properties

        public DataTable MasterDataTable
        {
            get { return myDataTable; }
        }

        /// <summary>
        /// Format: 'DocNo1', 'DocNo2'
        /// </summary>
        public string SelectedDocNosInString
        {
            // Not a plain getter. Reading it commits grid edits first, and when no row is checked
            // it shows a message box and yields null.
            get { return GenerateDocNosToString(); }
        }

        public string SelectedDocKeysInString
        {
            get
            {
                // Keys that GetDocKeyList returns for the ToBeUpdate column of the result table.
                // ArrayToString joins them without quotes, so an empty collection gives an empty
                // string, which the preview and print handlers test for.
                ICollection keys = (ICollection)Common.CommonFunction.GetDocKeyList("ToBeUpdate", myDataTable);
                ArrayList array = new ArrayList(keys);
                return ArrayToString(array);
            }
        }        

        public string ColumnName
        {
            get { return myColumnName; }
        }

        private UserAuthentication myUserAuthentication;

        public ARInvoiceReportingCriteria ARInvoiceReportingCriteria
        {
            get { return myReportingCriteria; }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Order matters here. LoadCriteria runs before InitUserControls, which hands the
        /// criteria's filter objects to the selector controls. The grid is forced to initialize
        /// before the search-result control and the layout helpers attach to gridView1.
        /// </summary>
        public FormARInvoicePrintListing(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myScriptObject = Scripting.ScriptManager.CreateObject(dbSetting, "ARInvoicePrintListingReport");

            myDBSetting = dbSetting;
            myUserAuthentication = TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);

            // The command used for searches and report data. Preview and print create a second
            // instance only to read ReportOption.
            myCommand = ARInvoiceReportCommand.Create(dbSetting);

            // Both report buttons use the same report type name as DesignReport and the report
            // tool calls below.
            previewButton1.ReportType = "AR Invoice Listing";
            previewButton1.SetDBSetting(myDBSetting);
            printButton1.ReportType = "AR Invoice Listing";
            printButton1.SetDBSetting(myDBSetting);


            #region Init DataTable

            myDataTable = new DataTable();

            #endregion Init DataTable

            #region Load Settings

            LoadCriteria();

            #endregion Load Settings


            #region Load Grids

            // ForceInitialize makes the grid build its view now, before the search-result control,
            // the UDF setup and the layout customizer attach to gridView1.
            gridControl1.ForceInitialize();
            // Ties the search-result control to gridView1 and the ToBeUpdate check column. The
            // searches below use its KeepSearchResult and CheckAll.
            ucSearchResult1.Initialize(gridView1, "ToBeUpdate");

            //Load UDF
            new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).SetupListingReportGrid(gridView1, "ARInvoice");

            // ReloadAllColumns is passed as the callback, which switches later inquiries to
            // loading every column.
            new TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gridView1, ReloadAllColumns);


            #endregion Load Grids

            // Needs myReportingCriteria from LoadCriteria. Each selector receives the matching
            // filter object from the loaded criteria.
            InitUserControls();
            InitializeSettings();
            InitFormControls();

            // Sets the visibility of the design-report menu item once now. The access-right
            // listener added below keeps it current afterwards.
            RefreshDesignReport();

            // Must be set up before any double-click, because the double-click handler reads
            // IsLeftMouseDown.
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gridView1);

            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);

            TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, @"A_R_Invoice_Entry.htm#ar011");

            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(ARInvoiceString.OpenedPrintARInvoiceListingWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Registers currency, currency-rate and date formats for the amount and date fields with
        /// FormControlUtil, before InitControls applies them to this form. It then adds the grid
        /// group summaries: a record count on DocNo and sums of the amount fields. Each sum is
        /// formatted with the currency format string from DecimalSetting.
        /// </summary>
        private void InitFormControls()
        {
            TelroNex.XtraUtils.FormControlUtil formUtil = new TelroNex.XtraUtils.FormControlUtil(myDBSetting);
            formUtil.AddField("Total", "Currency");
            formUtil.AddField("LocalTotal", "Currency");
            formUtil.AddField("Tax", "Currency");
            formUtil.AddField("LocalTax", "Currency");
            formUtil.AddField("NetTotal", "Currency");
            formUtil.AddField("LocalNetTotal", "Currency");
            formUtil.AddField("PaymentAmt", "Currency");
            formUtil.AddField("LocalPaymentAmt", "Currency");
            formUtil.AddField("Outstanding", "Currency");
            formUtil.AddField("CurrencyRate", "CurrencyRate");
            formUtil.AddField("DueDate", "Date");
            formUtil.AddField("DocDate", "Date");
            formUtil.InitControls(this);

            CYDETOR.TelroNex.Settings.DecimalSetting setting = TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting);
            // The {0} placeholder stays in the localized text, and the grid fills it with the
            // group's record count.
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localizer.GetString(TelroNex.GridGroupSummaryItemStringId.RecordsWithParam, "{0}"));
            // GetCurrencyFormatString(0) supplies the number format embedded in each localized
            // summary caption.
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Total", null, Localizer.GetString(TelroNex.GridGroupSummaryItemStringId.Total, setting.GetCurrencyFormatString(0)));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalTotal", null, Localizer.GetString(TelroNex.GridGroupSummaryItemStringId.LocalTotal, setting.GetCurrencyFormatString(0)));

            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Tax", null, Localizer.GetString(TelroNex.GridGroupSummaryItemStringId.Tax, setting.GetCurrencyFormatString(0)));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalTax", null, Localizer.GetString(TelroNex.GridGroupSummaryItemStringId.LocalTax, setting.GetCurrencyFormatString(0)));

            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "NetTotal", null, Localizer.GetString(TelroNex.GridGroupSummaryItemStringId.NetTotal, setting.GetCurrencyFormatString(0)));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalNetTotal", null, Localizer.GetString(TelroNex.GridGroupSummaryItemStringId.LocalNetTotal, setting.GetCurrencyFormatString(0)));

            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "PaymentAmt", null, Localizer.GetString(TelroNex.GridGroupSummaryItemStringId.PaymentAmt, setting.GetCurrencyFormatString(0)));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalPaymentAmt", null, Localizer.GetString(TelroNex.GridGroupSummaryItemStringId.LocalPaymentAmt, setting.GetCurrencyFormatString(0)));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Outstanding", null, Localizer.GetString(TelroNex.GridGroupSummaryItemStringId.Outstanding, setting.GetCurrencyFormatString(0)));
        }

        #endregion Constructor

        #region Private Methods

        /// <summary>
        /// Writes the whole criteria object to the per-user ARInvoiceDocumentListingReport.setting.
        /// Both the Closing handler and Dispose call it.
        /// </summary>
        private void SaveCriteria()
        {
            TelroNex.PersistenceUtil.SaveUserSetting(myReportingCriteria, "ARInvoiceDocumentListingReport.setting");
        }

        /// <summary>
        /// Fills the combo boxes from the localized enum strings before any SelectedIndex is set,
        /// so an index cast from a criteria enum points at a real item. The dates default to the
        /// first of the current month through today, then the saved dates in the criteria overwrite
        /// them.
        /// </summary>
        private void LoadCriteria()
        {
            DevExpress.XtraEditors.Controls.ComboBoxItemCollection items;
            items = cbEditGroupBy.Properties.Items;
            items.AddRange(Localizer.GetEnumStrings(typeof(ARListingGroupByOption)));

            items = cbEditSortBy.Properties.Items;
            items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));

            items = cbCancelledOption.Properties.Items;
            items.AddRange(Localizer.GetEnumStrings(typeof(TelroNex.SearchFilter.CancelledDocumentOption)));

            dateEditFrom.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dateEditTo.DateTime = DateTime.Now.Date;

            // A null result leads to a fresh criteria object with its own defaults.
            myReportingCriteria = (ARInvoiceReportingCriteria)TelroNex.PersistenceUtil.LoadUserSetting("ARInvoiceDocumentListingReport.setting");
            if (myReportingCriteria == null)
            {
                myReportingCriteria = new ARInvoiceReportingCriteria();
            }
            #region Criteria UI
            // Setting SelectedIndex raises the SelectedIndexChanged handlers. Since
            // myReportingCriteria is already assigned, they run and write the same values back,
            // and the sort handler also applies the grid sort.
            cbEditGroupBy.SelectedIndex = (int)myReportingCriteria.GroupBy;
            cbEditSortBy.SelectedIndex = (int)myReportingCriteria.SortBy;
            ucSearchResult1.KeepSearchResult = myReportingCriteria.KeepSearchResult;
            cbCancelledOption.SelectedIndex = (int)myReportingCriteria.IsPrintCancelled;
            chkEditShowCriteria.Checked = myReportingCriteria.IsShowCriteria;
            chkEditShowTransDesc.Checked = myReportingCriteria.IsShowTransactionDescription;
            chkEditShowProject.Checked = myReportingCriteria.IsShowProject;
            chkEditShowDepartment.Checked = myReportingCriteria.IsShowDepartment;
            chkEditShowControlAccount.Checked = myReportingCriteria.ShowControlAccount; 
            dateEditFrom.DateTime = myReportingCriteria.FromDate;
            dateEditTo.DateTime = myReportingCriteria.ToDate;
            #endregion Criteria UI
        }

        #region Load Control UIs

        private void InitUserControls()
        {
            ucCurrencySelector1.Initialize(myDBSetting, myReportingCriteria.CurrencyFilter);
            ucDebtorSelector1.Initialize(myDBSetting, myReportingCriteria.DebtorFilter);
            ucSalesAgentSelector1.Initialize(myDBSetting, myReportingCriteria.AgentFilter);
            ucarInvoiceSelector1.Initialize(myDBSetting, myReportingCriteria.DocumentFilter);
            ucAreaSelector1.Initialize(myDBSetting, myReportingCriteria.AreaFilter);
            ucDebtorTypeSelector1.Initialize(myDBSetting, myReportingCriteria.DebtorTypeFilter);
        }        
        
        #endregion Load Control UIs

        /// <summary>
        /// With multi-currency enabled, currency code, rate and local net total go to visible
        /// positions 8 to 10. The other local columns start hidden but can be added from the
        /// customization form. Without multi-currency, all six are hidden and removed from that
        /// form, so the user cannot show them. Called from the constructor and again from
        /// SetModuleFeature whenever the module state changes.
        /// </summary>
        private void InitializeSettings()
        {
            if (TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                colCurrencyCode.VisibleIndex = 8;
                colCurrencyRate.VisibleIndex = 9;
                colLocalNetTotal.VisibleIndex = 10;
                colLocalTax.VisibleIndex = -1;
                colLocalPaymentAmt.VisibleIndex = -1;
                colLocalTotal.VisibleIndex = -1;

                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
                colCurrencyRate.OptionsColumn.ShowInCustomizationForm = true;
                colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = true;
                colLocalTax.OptionsColumn.ShowInCustomizationForm = true;
                colLocalPaymentAmt.OptionsColumn.ShowInCustomizationForm = true;
                colLocalTotal.OptionsColumn.ShowInCustomizationForm = true;
            }
            else
            {
                colCurrencyCode.VisibleIndex = -1;
                colCurrencyRate.VisibleIndex = -1;
                colLocalNetTotal.VisibleIndex = -1;
                colLocalTax.VisibleIndex = -1;
                colLocalPaymentAmt.VisibleIndex = -1;
                colLocalTotal.VisibleIndex = -1;

                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
                colCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;
                colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = false;
                colLocalTax.OptionsColumn.ShowInCustomizationForm = false;
                colLocalPaymentAmt.OptionsColumn.ShowInCustomizationForm = false;
                colLocalTotal.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        /// <summary>
        /// Adds the nullable Boolean ToBeUpdate column, default false, which colCheck is bound to
        /// and which selection, preview and print read. Callers first check that the column is
        /// absent, because adding a second column with the same name throws.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn newCol = new DataColumn();
            newCol.DataType = typeof(Boolean);
            newCol.AllowDBNull = true;
            newCol.Caption = "Check";
            newCol.ColumnName = "ToBeUpdate";
            newCol.DefaultValue = false;
            myDataTable.Columns.Add(newCol);
        }

        /// <summary>
        /// Runs the basic-criteria search into myDataTable. The grid is detached during the fill
        /// and rebound afterwards. isSearchAll chooses whether all SQL columns are loaded or only
        /// those of the view. If the search throws, finally clears myInSearch, the exception
        /// propagates and the script call is skipped.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            if (myInSearch)
                return;
            myInSearch = true;
            GridViewUtils.UpdateData(gridView1);
            gridControl1.DataSource = null;			// stop painting Grid
            try
            {
                // Posts any pending edit of the focused row before the table is refilled.
                this.gridControl1.MainView.UpdateCurrentRow();

                // Copies the Keep Search Result choice into the criteria, so it goes with them
                // into the search and into the saved setting.
                myReportingCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
                string strColumn = Common.CommonFunction.BuildSQLColumns(isSearchAll, gridView1.Columns.View);
                // Fills the same table in place, passing ToBeUpdate as the name of the check
                // column.
                myCommand.DocumentListingBasicSearch(myReportingCriteria, strColumn, myDataTable, "ToBeUpdate");

                // The column is added only if the fill did not already leave one, because a second
                // Add with the same name would throw.
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                {
                    AddNewColumn();
                }

                gridControl1.DataSource = myDataTable;
            }
            finally
            {
                myInSearch = false;
            }

            FormInquiryEventArgs formEventArgs = new FormInquiryEventArgs(panelTop, panelCenter, tabControl1, gridControl1, this, myDataTable, myCommand);
            // Reached only when the search did not throw. The script receives the filled table
            // along with the panels and grid.
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { formEventArgs.GetType() }, new object[] { formEventArgs });
        }

        /// <summary>
        /// Opens the advanced-search dialog on the kept criteria and searches only when the dialog
        /// returns OK. Cancel leaves the grid and table untouched. Unlike BasicSearch, an
        /// AppException from the search is shown as a message and swallowed, so OnFormInquiry still
        /// runs afterwards. The wait cursor and myInSearch are restored in finally.
        /// </summary>
        private void AdvanceSearch()
        {
            if (myCriteria == null)
            {
                myCriteria = new ARInvoiceAdvanceCriteria(myDBSetting);
            }
            // Carries the current Keep Search Result choice into the dialog.
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            using (FormAdvancedSearch form = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    {
                        AddNewColumn();
                    }

                    memoEdit_Criteria.Lines = myCriteria.BuildReadableTextArray();
                    // Reads the choice back out, since the dialog may have changed it.
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;

                    Cursor oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    myInSearch = true;
                    gridControl1.DataSource = null;			// stop painting Grid
                    try
                    {
                        // Always passes false, so advanced searches load only the view's columns
                        // even after ReloadAllColumns.
                        string strColumn = Common.CommonFunction.BuildSQLColumns(false, gridView1.Columns.View);
                        myCommand.AdvanceSearch(myCriteria, strColumn, myDataTable, "ToBeUpdate");
                        gridControl1.DataSource = myDataTable;
                        ucSearchResult1.CheckAll();
                    }
                    catch (AppException eApp)
                    {
                        AppMessage.ShowErrorMessage(eApp.Message);
                    }
                    finally
                    {
                        myInSearch = false;
                        Cursor.Current = oldCursor;
                    }

                    FormInquiryEventArgs formEventArgs = new FormInquiryEventArgs(panelTop, panelCenter, tabControl1, gridControl1, this, myDataTable, myCommand);
                    myScriptObject.RunMethod("OnFormInquiry", new Type[] { formEventArgs.GetType() }, new object[] { formEventArgs });
                }
            }
        }

        /// <summary>
        /// Selects checked rows with the DataTable filter ToBeUpdate = True, so rows holding false
        /// or DBNull are left out. Each DocNo is wrapped in single quotes, with embedded quotes
        /// doubled, and joined by a comma and space: rows AB-1 and O'K give 'AB-1', 'O''K'. With no
        /// checked row it shows a message, clears DialogResult and returns null.
        /// </summary>
        private string GenerateDocNosToString()
        {
            GridViewUtils.UpdateData(gridView1);
            DataRow[] selRows = myDataTable.Select("ToBeUpdate = True");
            if (selRows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_ARInvoiceNotSelected));
                this.DialogResult = DialogResult.None;
                return null;
            }

            StringBuilder newStr = new StringBuilder();
            foreach (DataRow row in selRows)
            {
                if (newStr.Length > 0)
                {
                    newStr.Append(", ");
                }
                newStr.Append("'" + row["DocNo"].ToString().Replace("'", "''") + "'");
            }
            return newStr.ToString();
        }

        #endregion Private Methods

        #region Form's Events

        /// <summary>
        /// Saves the criteria when the form closes. Dispose saves them again.
        /// </summary>
        private void FormARInvoiceList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveCriteria();
        }

        /// <summary>
        /// Callback from CustomizeGridLayout. It sets the flag so later inquiries keep loading all
        /// columns, and reruns the search at once with all columns.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            BasicSearch(true);
        }

        /// <summary>
        /// Matches by localized text rather than by index, because SetModuleFeature can remove the
        /// Currency item and shift every later index by one. Text that matches none of the options
        /// leaves GroupBy unchanged. The null check covers any call before myReportingCriteria is
        /// assigned.
        /// </summary>
        private void cbEditGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ARListingGroupByOption.None))
                {
                    myReportingCriteria.GroupBy = ARListingGroupByOption.None;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ARListingGroupByOption.DebtorCode))
                {
                    myReportingCriteria.GroupBy = ARListingGroupByOption.DebtorCode;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ARListingGroupByOption.DebtorType))
                {
                    myReportingCriteria.GroupBy = ARListingGroupByOption.DebtorType;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ARListingGroupByOption.Agent))
                {
                    myReportingCriteria.GroupBy = ARListingGroupByOption.Agent;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ARListingGroupByOption.Currency))
                {
                    myReportingCriteria.GroupBy = ARListingGroupByOption.Currency;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ARListingGroupByOption.Area))
                {
                    myReportingCriteria.GroupBy = ARListingGroupByOption.Area;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ARListingGroupByOption.Date))
                {
                    myReportingCriteria.GroupBy = ARListingGroupByOption.Date;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ARListingGroupByOption.Month))
                {
                    myReportingCriteria.GroupBy = ARListingGroupByOption.Month;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ARListingGroupByOption.Year))
                {
                    myReportingCriteria.GroupBy = ARListingGroupByOption.Year;
                }
            }
        }

        /// <summary>
        /// Sort items are never removed at run time, so the index maps straight to
        /// ListingSortByOption. An empty Text means no item is selected, and then the grid sort is
        /// left alone.
        /// </summary>
        private void cbEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria == null)
            {
                return;
            }

            if ((int)myReportingCriteria.SortBy != cbEditSortBy.SelectedIndex)
            {
                myReportingCriteria.SortBy = (ListingSortByOption)cbEditSortBy.SelectedIndex;
            }

            if (cbEditSortBy.Text != "")
            {
                SortByOption();
            }
        }

        private void cbEditReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows or hides the criteria panel and switches the button caption to the opposite
        /// action.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            panelTop.Visible = !panelTop.Visible;
            if (panelTop.Visible)
            {
                sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
            }
            else
            {
                sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
            }
        }

        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            AdvanceSearch();
        }

        /// <summary>
        /// Only the dates are copied here; the control handlers already keep the other criteria
        /// fields current. After the search it reapplies the chosen sort, checks every result row
        /// and shows the readable criteria on the second tab. It enables the options toggle only
        /// once the grid has a data source, and writes the criteria text to the activity log.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            myReportingCriteria.FromDate = dateEditFrom.DateTime;
            myReportingCriteria.ToDate = dateEditTo.DateTime;
            BasicSearch(myLoadAllColumns);
            if (cbEditSortBy.Text != "")
            {
                SortByOption();
            }
            ucSearchResult1.CheckAll();
            memoEdit_Criteria.Lines = myReportingCriteria.ReadableTextArray;
            sbtnToggleOptions.Enabled = gridControl1.DataSource != null;
            gridControl1.Focus();
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ARInvoiceString.InquiredPrintARInvoiceListing, myUserAuthentication.LoginUserID), memoEdit_Criteria.Text);
        }

        /// <summary>
        /// The combo's items come straight from CancelledDocumentOption, so its index is cast
        /// directly.
        /// </summary>
        private void cbCancelledOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                myReportingCriteria.IsPrintCancelled = (CancelledDocumentOption)cbCancelledOption.SelectedIndex;
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so the form sees these keys before the focused
        /// control: F9 runs the inquiry, F8 previews, F7 prints and F6 toggles options. Each key
        /// acts only when its button is enabled, so a key cannot bypass a disabled button.
        /// </summary>
        private void FormARInvoicePrintSearch_KeyDown(object sender, KeyEventArgs e)
        {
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
                    sbtnToggleOptions.PerformClick();
                }
            }      
        }

        private void chkEditShowCriteria_CheckedChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                myReportingCriteria.IsShowCriteria = chkEditShowCriteria.Checked;
            }
        }

        /// <summary>
        /// Joins the items' string forms with a comma and space, without quotes. For example, [101,
        /// 205, 309] gives 101, 205, 309, and a single item gives just that item. An empty list
        /// gives an empty string, which preview and print treat as no selection.
        /// </summary>
        public static string ArrayToString(ArrayList list)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                sb.Append(list[i]);
                if (i != list.Count - 1)
                {
                    sb.Append(", ");
                }
            }
            return sb.ToString();
        }

        private void chkEditShowTransDesc_CheckedChanged(object sender, EventArgs e)
        {
            myReportingCriteria.IsShowTransactionDescription = chkEditShowTransDesc.Checked;
        }

        private void chkEditShowProject_CheckedChanged(object sender, EventArgs e)
        {
            myReportingCriteria.IsShowProject = chkEditShowProject.Checked;
        }

        private void chkEditShowDepartment_CheckedChanged(object sender, EventArgs e)
        {
            myReportingCriteria.IsShowDepartment = chkEditShowDepartment.Checked;
        }

        /// <summary>
        /// SetModuleFeature runs before the listener is added, so the layout matches the current
        /// module state at once; later changes arrive through InvokeModuleFeature. Then the
        /// script's OnFormInitialize receives the form's panels, grid and command.
        /// </summary>
        private void FormARInvoicePrintSearch_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
            TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
            FormInitializeEventArgs formEventArgs = new FormInitializeEventArgs(panelTop, panelCenter, tabControl1, gridControl1, this, myCommand);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { formEventArgs.GetType() }, new object[] { formEventArgs });
        }

        /// <summary>
        /// When more than one row is selected, ticks ToBeUpdate on each selected data row, so a
        /// range selection becomes a checked set for preview and print. A single-row selection
        /// changes nothing, and deselecting never unticks a row. Group rows give no DataRow and are
        /// skipped.
        /// </summary>
        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            GridView view = (GridView)sender;
            int[] rows = view.GetSelectedRows();
            if ((rows != null) && (rows.Length > 1))
            {
                for (int i = 0; i < rows.Length; i++)
                {
                    DataRow dataRow = view.GetDataRow(rows[i]);
                    if (dataRow != null)
                        dataRow["ToBeUpdate"] = true;
                }
            }
        }

        #endregion Form's Events

        /// <summary>
        /// Resets the column settings, then lays out the filter panel for the current
        /// multi-currency state. Each coordinate is a design value scaled by AutoScaleDimensions /
        /// 96 and rounded: with a width of 120, X 128 becomes 120 / 96 * 128 = 160. Without
        /// multi-currency, the currency row is hidden, Area moves up from 136 to 114, the rows
        /// below it move up about 20 units, and the filter group shrinks from 202 to 184 high.
        /// </summary>
        private void SetModuleFeature()
        {
            TelroNex.Controller.ModuleController moduleController = TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            this.InitializeSettings();

            if (!moduleController.MultiCurrency.Enable)
            {
                this.lblCurrency.Visible = false;
                this.ucCurrencySelector1.Visible = false;

                int point14_X = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 4));
                int point14_Y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 114));
                lblArea.Location = new Point(point14_X, point14_Y);

                int point15_X = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 128));
                int point15_Y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 112));
                ucAreaSelector1.Location = new Point(point15_X, point15_Y);

                int point16_X = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 4));
                int point16_Y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 136));
                lblCancelled.Location = new Point(point16_X, point16_Y);

                int point17_X = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 128));
                int point17_Y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 134));
                cbCancelledOption.Location = new Point(point17_X, point17_Y);

                int point18_X = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 378));
                int point18_Y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 134));
                simpleButtonAdvanceSearch.Location = new Point(point18_X, point18_Y);

                int point19_X = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 270));
                int point19_Y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 100));
                gbDetailedGL.Size = new Size(point19_X, point19_Y);

                int point20_X = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 270));
                int point20_Y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 96));
                gbReportOption.Size = new Size(point20_X, point20_Y);

                int point21_X = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 510));
                int point21_Y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 184));
                gbFilter.Size = new Size(point21_X, point21_Y);



                // Guarded by Contains, so repeated calls, one per module-state change, do nothing
                // once the item is gone.
                if (cbEditGroupBy.Properties.Items.Contains(Localizer.GetString(ARListingGroupByOption.Currency)))
                {
                    cbEditGroupBy.Properties.Items.BeginUpdate();
                    cbEditGroupBy.Properties.Items.Remove(Localizer.GetString(ARListingGroupByOption.Currency));
                    cbEditGroupBy.Properties.Items.EndUpdate();
                }
            }
            else
            {
                this.lblCurrency.Visible = true;
                this.ucCurrencySelector1.Visible = true;

                int point14_X = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 4));
                int point14_Y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 136));
                lblArea.Location = new Point(point14_X, point14_Y);

                int point15_X = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 128));
                int point15_Y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 134));
                ucAreaSelector1.Location = new Point(point15_X, point15_Y);


                int point16_X = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 4));
                int point16_Y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 158));
                lblCancelled.Location = new Point(point16_X, point16_Y);

                int point17_X = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 128));
                int point17_Y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 156));
                cbCancelledOption.Location = new Point(point17_X, point17_Y);

                int point18_X = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 378));
                int point18_Y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 154));
                simpleButtonAdvanceSearch.Location = new Point(point18_X, point18_Y);

                int point19_X = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 270));
                int point19_Y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 100));
                gbDetailedGL.Size = new Size(point19_X, point19_Y);

                int point20_X = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 270));
                int point20_Y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 96));
                gbReportOption.Size = new Size(point20_X, point20_Y);

                int point21_X = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 510));
                int point21_Y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 202));
                gbFilter.Size = new Size(point21_X, point21_Y);

                if (!cbEditGroupBy.Properties.Items.Contains(Localizer.GetString(ARListingGroupByOption.Currency)))
                {
                    cbEditGroupBy.Properties.Items.BeginUpdate();
                    // Reinserted at index 4, directly after the first four entries. The Contains
                    // check keeps repeated calls from adding it twice.
                    cbEditGroupBy.Properties.Items.Insert(4, Localizer.GetString(ARListingGroupByOption.Currency));
                    cbEditGroupBy.Properties.Items.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Called by the module controller. BeginInvoke queues SetModuleFeature on the form's UI
        /// thread instead of running it in the caller's context, and returns without waiting.
        /// </summary>
        private void InvokeModuleFeature(TelroNex.Controller.ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Display-only formatting of the Cancelled column. A stored T shows as Cancelled, any
        /// other value shows blank, and null is left as it is.
        /// </summary>
        private void repositoryItemTextEdit_Cancelled_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null) return;

            if (e.Value.ToString() == "T")
                e.Value = "Cancelled";
            else
                e.Value = "";
        }

        /// <summary>
        /// Checks the preview right first and returns silently when it is not granted. If no search
        /// has run yet, it clicks Inquiry, which fills the grid and checks every row. The report
        /// data comes from myCommand with the checked keys and the current criteria. The extra
        /// command instance only supplies ReportOption, and ReportInfo carries the localized title,
        /// the print and export right names and the readable criteria.
        /// </summary>
        private void previewButton1_Preview(object sender, TelroNex.Controls.PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_IV_LISTING_REPORT_PREVIEW", this)) return;

            if (gridControl1.DataSource == null)
            {
                this.sbtnInquiry.PerformClick();
            }

            string docKeys = SelectedDocKeysInString;

            if (docKeys == "")
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoRecordSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            ARInvoiceReportCommand reportCommand = ARInvoiceReportCommand.Create(myDBSetting);
            
            TelroNex.Report.ReportInfo reportRecord = new ReportInfo(Localizer.GetString(ARInvoice.ARInvoiceString.PrintARInvoiceListing), "AR_IV_LISTING_REPORT_PRINT", "AR_IV_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);
            ReportTool.PreviewReport("AR Invoice Listing", myCommand.GetDocumentListingReportDataSource(docKeys, this.ARInvoiceReportingCriteria), myDBSetting, e.DefaultReport, false, reportCommand.ReportOption, reportRecord);
        }

        /// <summary>
        /// Same flow as preview, but gated by the print right and ending in PrintReport instead of
        /// PreviewReport.
        /// </summary>
        private void printButton1_Print(object sender, TelroNex.Controls.PrintEventArgs e)
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("AR_IV_LISTING_REPORT_PRINT", this))
            {
                return;
            }
            if (this.gridControl1.DataSource == null)
            {
                this.sbtnInquiry.PerformClick();
            }
            string selectedDocKeysInString = this.SelectedDocKeysInString;
            if (selectedDocKeysInString == "")
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoRecordSelected, new object[0]));
                this.DialogResult = DialogResult.None;
            }
            else
            {
                ARInvoiceReportCommand reportCommand = ARInvoiceReportCommand.Create(this.myDBSetting);
                TelroNex.Report.ReportInfo documentInfo = new TelroNex.Report.ReportInfo(Localizer.GetString(ARInvoice.ARInvoiceString.PrintARInvoiceListing, new object[0]), "AR_IV_LISTING_REPORT_PRINT", "AR_IV_LISTING_REPORT_EXPORT", this.myReportingCriteria.ReadableText);
                ReportTool.PrintReport("AR Invoice Listing", this.myCommand.GetDocumentListingReportDataSource(selectedDocKeysInString, this.ARInvoiceReportingCriteria), this.myDBSetting, e.DefaultReport, reportCommand.ReportOption, documentInfo);
            }
        }

        private void chkEditShowControlAccount_CheckedChanged(object sender, EventArgs e)
        {
            myReportingCriteria.ShowControlAccount=chkEditShowControlAccount.Checked;
        }

        private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TelroNex.Report.ReportTool.DesignReport("AR Invoice Listing", myDBSetting);
        }

        /// <summary>
        /// Public and virtual, and registered in the constructor as the access-right listener. It
        /// hides the design-report menu item unless TOOLS_RPT_SHOW is granted.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            bool visible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignListingStyleReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(visible);
        }

        /// <summary>
        /// Index i in sortField matches enum value i. Option 0 sorts DocNo ascending and clears the
        /// DocDate sort; option 1 does the reverse. Any other value clears both.
        /// </summary>
        private void SortByOption()
        {
            ListingSortByOption myOption = (ListingSortByOption)cbEditSortBy.SelectedIndex;
            String[] sortField = new String[] { "DocNo", "DocDate" };

            for (int i = 0; i < sortField.Length; i++)
            {
                String columnName = sortField[i];
                gridView1.Columns[columnName].SortOrder = (int)myOption == i ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.None;                
            }
        }

        /// <summary>
        /// Opens the focused row's document through DocumentDispatcher, using the fixed type RI and
        /// the row's DocKey. Nothing happens when no data row is focused, for example on a group
        /// row.
        /// </summary>
        private void GoToDocument()
        {
            DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)gridControl1.FocusedView;
            DataRow drSelected = view.GetDataRow(view.FocusedRowHandle);                                                              
            if (drSelected != null)
            {
                string docType = "RI";

                long docKey = CYDETOR.Data.Convert.ToInt64(drSelected["DocKey"]);                

                TelroNex.Controller.DocumentDispatcher.Open(this.myDBSetting, docType, docKey);
            }    
        }
        /// <summary>
        /// Drills down only when the left button was used, the click hit a data row, and the user
        /// holds SYS_BHV_DRILLDOWN.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            if (GridViewUtils.GetGridHitInfo(sender as GridView).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        } 

        private void gridView1_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            TelroNex.CommonAccounting.CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting, true);
        }

        /// <summary>
        /// Saving and listener removal sit outside the disposing check, so they run on every
        /// Dispose call. Removing the same delegate added in Load stops the module controller from
        /// calling back into a disposed form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SaveCriteria();
            TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Container for designer components such as barManager1. Dispose disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TelroNex.Controls.PanelHeader panelHeader1;
        private TelroNex.Controls.PreviewButton previewButton1;
        private TelroNex.Controls.PrintButton printButton1;
        private TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private TelroNex.FilterUI.UCARInvoiceSelector ucarInvoiceSelector1;
        private TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector1;
        private TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
        private TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
        private TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.Bar bar4;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barDesignReport;
        private DevExpress.XtraBars.BarButtonItem barReportOptions;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraEditors.CheckEdit chkEditShowControlAccount;
        private DevExpress.XtraEditors.CheckEdit chkEditShowCriteria;
        private DevExpress.XtraEditors.CheckEdit chkEditShowDepartment;
        private DevExpress.XtraEditors.CheckEdit chkEditShowProject;
        private DevExpress.XtraEditors.CheckEdit chkEditShowTransDesc;
        private DevExpress.XtraEditors.ComboBoxEdit cbCancelledOption;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditGroupBy;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditSortBy;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.GroupControl gbDetailedGL;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.GroupControl gbReportOption;
        private DevExpress.XtraEditors.MemoEdit memoEdit_Criteria;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.PanelControl panelCenter;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelTop;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_Cancelled;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraGrid.Columns.GridColumn colAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        private DevExpress.XtraGrid.Columns.GridColumn colCheck;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn colJournalType;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedTime;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPage1;
        private DevExpress.XtraTab.XtraTabPage tabPage2;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblArea;
        private System.Windows.Forms.Label lblCancelled;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblDebtor;
        private System.Windows.Forms.Label lblDebtorType;
        private System.Windows.Forms.Label lblDocNo;
        private System.Windows.Forms.Label lblSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDate;

        /// <summary>
        /// Designer-built layout: most captions, sizes and positions come from the resource file
        /// through ApplyResources. It also sets the wiring the code above relies on. colCheck binds
        /// to ToBeUpdate and shows null as unchecked, and gridView1 allows multi-select so that
        /// SelectionChanged can tick ranges. The data columns are read-only, colTotal and
        /// colLocalTotal bind Total2 and LocalTotal2, KeyPreview lets the form see function keys,
        /// and the Cancel button is the form's cancel button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormARInvoicePrintListing));
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_Cancelled = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ucSearchResult1 = new TelroNex.FilterUI.UCSearchResult();
            this.tabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit_Criteria = new DevExpress.XtraEditors.MemoEdit();
            this.panelTop = new DevExpress.XtraEditors.PanelControl();
            this.gbDetailedGL = new DevExpress.XtraEditors.GroupControl();
            this.chkEditShowControlAccount = new DevExpress.XtraEditors.CheckEdit();
            this.chkEditShowTransDesc = new DevExpress.XtraEditors.CheckEdit();
            this.chkEditShowProject = new DevExpress.XtraEditors.CheckEdit();
            this.chkEditShowDepartment = new DevExpress.XtraEditors.CheckEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.ucarInvoiceSelector1 = new TelroNex.FilterUI.UCARInvoiceSelector();
            this.cbCancelledOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.lblDebtor = new System.Windows.Forms.Label();
            this.ucDebtorSelector1 = new TelroNex.FilterUI.UCDebtorSelector();
            this.lblDebtorType = new System.Windows.Forms.Label();
            this.ucDebtorTypeSelector1 = new TelroNex.FilterUI.UCDebtorTypeSelector();
            this.lblSalesAgent = new System.Windows.Forms.Label();
            this.ucSalesAgentSelector1 = new TelroNex.FilterUI.UCSalesAgentSelector();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new TelroNex.FilterUI.UCCurrencySelector();
            this.lblArea = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new TelroNex.FilterUI.UCAreaSelector();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
            this.gbReportOption = new DevExpress.XtraEditors.GroupControl();
            this.cbEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cbEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkEditShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.panelCenter = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new TelroNex.Controls.PrintButton();
            this.previewButton1 = new TelroNex.Controls.PreviewButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar4 = new DevExpress.XtraBars.Bar();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailedGL)).BeginInit();
            this.gbDetailedGL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowControlAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowTransDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowDepartment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).BeginInit();
            this.gbReportOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCenter)).BeginInit();
            this.panelCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPage1;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPage1,
            this.tabPage2});
            
            this.tabPage1.Controls.Add(this.gridControl1);
            this.tabPage1.Controls.Add(this.ucSearchResult1);
            this.tabPage1.Name = "tabPage1";
            resources.ApplyResources(this.tabPage1, "tabPage1");
            
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEdit_Cancelled});
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCheck,
            this.colDocNo,
            this.colDocDate,
            this.colDebtorCode,
            this.colCompanyName,
            this.colDescription,
            this.colDisplayTerm,
            this.colAgent,
            this.colTotal,
            this.colCurrencyCode,
            this.colCurrencyRate,
            this.colNetTotal,
            this.colLocalNetTotal,
            this.colTax,
            this.colCancelled,
            this.colCreatedTimeStamp,
            this.colCreatedUserID,
            this.colOutstanding,
            this.colDueDate,
            this.colJournalType,
            this.colLastModifiedTime,
            this.colLastModifiedUserID,
            this.colLocalTax,
            this.colLocalTotal,
            this.colPaymentAmt,
            this.colLocalPaymentAmt,
            this.colTaxDate});
            this.gridView1.CustomizationFormBounds = new System.Drawing.Rectangle(663, 543, 208, 156);
            this.gridView1.GridControl = this.gridControl1;
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridView1_CustomDrawGroupPanel);
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            
            this.colCheck.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colCheck.FieldName = "ToBeUpdate";
            this.colCheck.Name = "colCheck";
            this.colCheck.OptionsColumn.AllowIncrementalSearch = false;
            this.colCheck.OptionsColumn.AllowMove = false;
            this.colCheck.OptionsColumn.AllowSize = false;
            this.colCheck.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.colCheck, "colCheck");
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            this.colDebtorCode.OptionsColumn.AllowEdit = false;
            
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.OptionsColumn.AllowEdit = false;
            
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            this.colDisplayTerm.FieldName = "DisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            this.colDisplayTerm.OptionsColumn.AllowEdit = false;
            
            resources.ApplyResources(this.colAgent, "colAgent");
            this.colAgent.FieldName = "SalesAgent";
            this.colAgent.Name = "colAgent";
            this.colAgent.OptionsColumn.AllowEdit = false;
            
            resources.ApplyResources(this.colTotal, "colTotal");
            this.colTotal.FieldName = "Total2";
            this.colTotal.Name = "colTotal";
            this.colTotal.OptionsColumn.AllowEdit = false;
            this.colTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colTotal.Summary")))});
            
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            this.colCurrencyRate.OptionsColumn.AllowEdit = false;
            
            resources.ApplyResources(this.colNetTotal, "colNetTotal");
            this.colNetTotal.FieldName = "NetTotal";
            this.colNetTotal.Name = "colNetTotal";
            this.colNetTotal.OptionsColumn.AllowEdit = false;
            this.colNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colNetTotal.Summary")))});
            
            resources.ApplyResources(this.colLocalNetTotal, "colLocalNetTotal");
            this.colLocalNetTotal.FieldName = "LocalNetTotal";
            this.colLocalNetTotal.Name = "colLocalNetTotal";
            this.colLocalNetTotal.OptionsColumn.AllowEdit = false;
            this.colLocalNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalNetTotal.Summary")))});
            
            resources.ApplyResources(this.colTax, "colTax");
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            this.colTax.OptionsColumn.AllowEdit = false;
            this.colTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colTax.Summary")))});
            
            resources.ApplyResources(this.colCancelled, "colCancelled");
            this.colCancelled.ColumnEdit = this.repositoryItemTextEdit_Cancelled;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            this.colCancelled.OptionsColumn.AllowEdit = false;
            
            resources.ApplyResources(this.repositoryItemTextEdit_Cancelled, "repositoryItemTextEdit_Cancelled");
            this.repositoryItemTextEdit_Cancelled.Name = "repositoryItemTextEdit_Cancelled";
            this.repositoryItemTextEdit_Cancelled.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit_Cancelled_FormatEditValue);
            
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            this.colCreatedTimeStamp.OptionsColumn.AllowEdit = false;
            
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            this.colCreatedUserID.OptionsColumn.AllowEdit = false;
            
            resources.ApplyResources(this.colOutstanding, "colOutstanding");
            this.colOutstanding.FieldName = "Outstanding";
            this.colOutstanding.Name = "colOutstanding";
            this.colOutstanding.OptionsColumn.AllowEdit = false;
            this.colOutstanding.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colOutstanding.Summary")))});
            
            resources.ApplyResources(this.colDueDate, "colDueDate");
            this.colDueDate.FieldName = "DueDate";
            this.colDueDate.Name = "colDueDate";
            this.colDueDate.OptionsColumn.AllowEdit = false;
            
            resources.ApplyResources(this.colJournalType, "colJournalType");
            this.colJournalType.FieldName = "JournalType";
            this.colJournalType.Name = "colJournalType";
            this.colJournalType.OptionsColumn.AllowEdit = false;
            
            resources.ApplyResources(this.colLastModifiedTime, "colLastModifiedTime");
            this.colLastModifiedTime.FieldName = "LastModified";
            this.colLastModifiedTime.Name = "colLastModifiedTime";
            this.colLastModifiedTime.OptionsColumn.AllowEdit = false;
            
            resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
            this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID.Name = "colLastModifiedUserID";
            this.colLastModifiedUserID.OptionsColumn.AllowEdit = false;
            
            resources.ApplyResources(this.colLocalTax, "colLocalTax");
            this.colLocalTax.FieldName = "LocalTax";
            this.colLocalTax.Name = "colLocalTax";
            this.colLocalTax.OptionsColumn.AllowEdit = false;
            this.colLocalTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalTax.Summary")))});
            
            resources.ApplyResources(this.colLocalTotal, "colLocalTotal");
            this.colLocalTotal.FieldName = "LocalTotal2";
            this.colLocalTotal.Name = "colLocalTotal";
            this.colLocalTotal.OptionsColumn.AllowEdit = false;
            this.colLocalTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalTotal.Summary")))});
            
            resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
            this.colPaymentAmt.FieldName = "PaymentAmt";
            this.colPaymentAmt.Name = "colPaymentAmt";
            this.colPaymentAmt.OptionsColumn.AllowEdit = false;
            
            resources.ApplyResources(this.colLocalPaymentAmt, "colLocalPaymentAmt");
            this.colLocalPaymentAmt.FieldName = "LocalPaymentAmt";
            this.colLocalPaymentAmt.Name = "colLocalPaymentAmt";
            this.colLocalPaymentAmt.OptionsColumn.AllowEdit = false;
            
            resources.ApplyResources(this.colTaxDate, "colTaxDate");
            this.colTaxDate.FieldName = "TaxDate";
            this.colTaxDate.Name = "colTaxDate";
            this.colTaxDate.OptionsColumn.AllowEdit = false;
            
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            
            this.tabPage2.Controls.Add(this.memoEdit_Criteria);
            this.tabPage2.Name = "tabPage2";
            resources.ApplyResources(this.tabPage2, "tabPage2");
            
            resources.ApplyResources(this.memoEdit_Criteria, "memoEdit_Criteria");
            this.memoEdit_Criteria.Name = "memoEdit_Criteria";
            this.memoEdit_Criteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.Font")));
            this.memoEdit_Criteria.Properties.Appearance.Options.UseFont = true;
            this.memoEdit_Criteria.Properties.ReadOnly = true;
            this.memoEdit_Criteria.UseOptimizedRendering = true;
            
            this.panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTop.Controls.Add(this.gbDetailedGL);
            this.panelTop.Controls.Add(this.gbFilter);
            this.panelTop.Controls.Add(this.gbReportOption);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            
            this.gbDetailedGL.Controls.Add(this.chkEditShowControlAccount);
            this.gbDetailedGL.Controls.Add(this.chkEditShowTransDesc);
            this.gbDetailedGL.Controls.Add(this.chkEditShowProject);
            this.gbDetailedGL.Controls.Add(this.chkEditShowDepartment);
            resources.ApplyResources(this.gbDetailedGL, "gbDetailedGL");
            this.gbDetailedGL.Name = "gbDetailedGL";
            
            resources.ApplyResources(this.chkEditShowControlAccount, "chkEditShowControlAccount");
            this.chkEditShowControlAccount.Name = "chkEditShowControlAccount";
            this.chkEditShowControlAccount.Properties.Caption = resources.GetString("chkEditShowControlAccount.Properties.Caption");
            this.chkEditShowControlAccount.CheckedChanged += new System.EventHandler(this.chkEditShowControlAccount_CheckedChanged);
            
            resources.ApplyResources(this.chkEditShowTransDesc, "chkEditShowTransDesc");
            this.chkEditShowTransDesc.Name = "chkEditShowTransDesc";
            this.chkEditShowTransDesc.Properties.Caption = resources.GetString("chkEditShowTransDesc.Properties.Caption");
            this.chkEditShowTransDesc.CheckedChanged += new System.EventHandler(this.chkEditShowTransDesc_CheckedChanged);
            
            resources.ApplyResources(this.chkEditShowProject, "chkEditShowProject");
            this.chkEditShowProject.Name = "chkEditShowProject";
            this.chkEditShowProject.Properties.Caption = resources.GetString("chkEditShowProject.Properties.Caption");
            this.chkEditShowProject.CheckedChanged += new System.EventHandler(this.chkEditShowProject_CheckedChanged);
            
            resources.ApplyResources(this.chkEditShowDepartment, "chkEditShowDepartment");
            this.chkEditShowDepartment.Name = "chkEditShowDepartment";
            this.chkEditShowDepartment.Properties.Caption = resources.GetString("chkEditShowDepartment.Properties.Caption");
            this.chkEditShowDepartment.CheckedChanged += new System.EventHandler(this.chkEditShowDepartment_CheckedChanged);
            
            this.gbFilter.Controls.Add(this.panel2);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.dateEditTo);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.dateEditFrom);
            this.panel2.Controls.Add(this.ucarInvoiceSelector1);
            this.panel2.Controls.Add(this.cbCancelledOption);
            this.panel2.Controls.Add(this.lblDate);
            this.panel2.Controls.Add(this.lblDocNo);
            this.panel2.Controls.Add(this.lblDebtor);
            this.panel2.Controls.Add(this.ucDebtorSelector1);
            this.panel2.Controls.Add(this.lblDebtorType);
            this.panel2.Controls.Add(this.ucDebtorTypeSelector1);
            this.panel2.Controls.Add(this.lblSalesAgent);
            this.panel2.Controls.Add(this.ucSalesAgentSelector1);
            this.panel2.Controls.Add(this.lblCurrency);
            this.panel2.Controls.Add(this.ucCurrencySelector1);
            this.panel2.Controls.Add(this.lblArea);
            this.panel2.Controls.Add(this.ucAreaSelector1);
            this.panel2.Controls.Add(this.lblCancelled);
            this.panel2.Controls.Add(this.simpleButtonAdvanceSearch);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            
            resources.ApplyResources(this.dateEditTo, "dateEditTo");
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
            
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            
            resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
            
            resources.ApplyResources(this.ucarInvoiceSelector1, "ucarInvoiceSelector1");
            this.ucarInvoiceSelector1.Name = "ucarInvoiceSelector1";
            
            resources.ApplyResources(this.cbCancelledOption, "cbCancelledOption");
            this.cbCancelledOption.Name = "cbCancelledOption";
            this.cbCancelledOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledOption.Properties.Buttons"))))});
            this.cbCancelledOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbCancelledOption.SelectedIndexChanged += new System.EventHandler(this.cbCancelledOption_SelectedIndexChanged);
            
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.Name = "lblDate";
            
            resources.ApplyResources(this.lblDocNo, "lblDocNo");
            this.lblDocNo.Name = "lblDocNo";
            
            resources.ApplyResources(this.lblDebtor, "lblDebtor");
            this.lblDebtor.Name = "lblDebtor";
            
            resources.ApplyResources(this.ucDebtorSelector1, "ucDebtorSelector1");
            this.ucDebtorSelector1.Name = "ucDebtorSelector1";
            
            resources.ApplyResources(this.lblDebtorType, "lblDebtorType");
            this.lblDebtorType.Name = "lblDebtorType";
            
            resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
            
            resources.ApplyResources(this.lblSalesAgent, "lblSalesAgent");
            this.lblSalesAgent.Name = "lblSalesAgent";
            
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            
            resources.ApplyResources(this.lblArea, "lblArea");
            this.lblArea.Name = "lblArea";
            
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            
            resources.ApplyResources(this.lblCancelled, "lblCancelled");
            this.lblCancelled.Name = "lblCancelled";
            
            resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
            this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
            this.simpleButtonAdvanceSearch.Click += new System.EventHandler(this.simpleButtonAdvanceSearch_Click);
            
            this.gbReportOption.Controls.Add(this.cbEditSortBy);
            this.gbReportOption.Controls.Add(this.label18);
            this.gbReportOption.Controls.Add(this.label19);
            this.gbReportOption.Controls.Add(this.cbEditGroupBy);
            this.gbReportOption.Controls.Add(this.chkEditShowCriteria);
            resources.ApplyResources(this.gbReportOption, "gbReportOption");
            this.gbReportOption.Name = "gbReportOption";
            
            resources.ApplyResources(this.cbEditSortBy, "cbEditSortBy");
            this.cbEditSortBy.Name = "cbEditSortBy";
            this.cbEditSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditSortBy.Properties.Buttons"))))});
            this.cbEditSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditSortBy.SelectedIndexChanged += new System.EventHandler(this.cbEditSortBy_SelectedIndexChanged);
            
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            
            resources.ApplyResources(this.cbEditGroupBy, "cbEditGroupBy");
            this.cbEditGroupBy.Name = "cbEditGroupBy";
            this.cbEditGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditGroupBy.Properties.Buttons"))))});
            this.cbEditGroupBy.Properties.DropDownRows = 9;
            this.cbEditGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditGroupBy.SelectedIndexChanged += new System.EventHandler(this.cbEditGroupBy_SelectedIndexChanged);
            
            resources.ApplyResources(this.chkEditShowCriteria, "chkEditShowCriteria");
            this.chkEditShowCriteria.Name = "chkEditShowCriteria";
            this.chkEditShowCriteria.Properties.Caption = resources.GetString("chkEditShowCriteria.Properties.Caption");
            this.chkEditShowCriteria.CheckedChanged += new System.EventHandler(this.chkEditShowCriteria_CheckedChanged);
            
            this.panelCenter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCenter.Controls.Add(this.printButton1);
            this.panelCenter.Controls.Add(this.previewButton1);
            this.panelCenter.Controls.Add(this.sbtnToggleOptions);
            this.panelCenter.Controls.Add(this.simpleButtonCancel);
            this.panelCenter.Controls.Add(this.sbtnInquiry);
            resources.ApplyResources(this.panelCenter, "panelCenter");
            this.panelCenter.Name = "panelCenter";
            
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
            
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
            
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 13;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
            this.barSubItem2.Name = "barSubItem2";
            
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 14;
            this.barButtonItem1.Name = "barButtonItem1";
            
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 10;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReportOptions, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            
            resources.ApplyResources(this.barDesignReport, "barDesignReport");
            this.barDesignReport.Id = 11;
            this.barDesignReport.Name = "barDesignReport";
            
            resources.ApplyResources(this.barReportOptions, "barReportOptions");
            this.barReportOptions.Id = 12;
            this.barReportOptions.MergeOrder = 1;
            this.barReportOptions.Name = "barReportOptions";
            
            this.bar2.BarName = "Custom 1";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            
            resources.ApplyResources(this.barSubItem3, "barSubItem3");
            this.barSubItem3.Id = 2;
            this.barSubItem3.Name = "barSubItem3";

            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 3;
            this.barButtonItem3.Name = "barButtonItem3";
            
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar4});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem4,
            this.barBtnDesignListingStyleReport});
            this.barManager1.MainMenu = this.bar4;
            this.barManager1.MaxItemId = 2;
            
            this.bar4.BarName = "Main menu";
            this.bar4.DockCol = 0;
            this.bar4.DockRow = 0;
            this.bar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4, true)});
            this.bar4.OptionsBar.MultiLine = true;
            this.bar4.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar4, "bar4");
            
            resources.ApplyResources(this.barSubItem4, "barSubItem4");
            this.barSubItem4.Id = 0;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport)});
            this.barSubItem4.MergeOrder = 1;
            this.barSubItem4.Name = "barSubItem4";
            
            resources.ApplyResources(this.barBtnDesignListingStyleReport, "barBtnDesignListingStyleReport");
            this.barBtnDesignListingStyleReport.Id = 1;
            this.barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
            this.barBtnDesignListingStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignListingStyleReport_ItemClick);
            
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.CausesValidation = false;
            
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "A_R_Invoice_Entry.htm#ar011";
            this.panelHeader1.Name = "panelHeader1";
            
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.simpleButtonCancel;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelCenter);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormARInvoicePrintListing";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormARInvoiceList_Closing);
            this.Load += new System.EventHandler(this.FormARInvoicePrintSearch_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormARInvoicePrintSearch_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailedGL)).EndInit();
            this.gbDetailedGL.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowControlAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowTransDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowDepartment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).EndInit();
            this.gbReportOption.ResumeLayout(false);
            this.gbReportOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCenter)).EndInit();
            this.panelCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
