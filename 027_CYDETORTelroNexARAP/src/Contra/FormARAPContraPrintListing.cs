/*
 * Drives a window that searches AR/AP contra documents, lets the user tick rows, and previews or
 * prints them as either a document-style or a listing-style report. All user choices live in one
 * ARAPContraReportingCriteria object, which is loaded from a per-user setting file during
 * construction, updated by each control's change handler, and saved again on closing and on
 * disposal. Basic and advanced searches refill a single DataTable in place through
 * ARAPContraReportCommand and make sure it has a boolean ToBeUpdate column that the grid shows as
 * check boxes. After a search they call a script hook. Preview and print read the ticked rows'
 * document keys from that table and pass them, with the criteria, to the report tool.
 */
#region Using
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.Application;
using CYDETOR.TelroNex.UDF;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Scripting;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
#endregion

namespace CYDETOR.TelroNex.ARAP.Contra
{
    /// <summary>
    /// The layout has criteria controls on panelTop and action buttons on panelCenter. tabPage1
    /// holds the result grid and tabPage2 a read-only memo with the criteria as text. The script
    /// hooks receive these same panels, the tab control and the grid, so a script can change them.
    /// </summary>
    [CYDETOR.Application.SingleInstanceThreadForm]
    public class FormARAPContraPrintListing : DevExpress.XtraEditors.XtraForm
    {
        #region Event Args
        /// <summary>
        /// Bundles the form's main containers, the grid, the form itself and the report command
        /// into one object, which is handed to the OnFormInitialize and OnFormInquiry script
        /// methods. All members are read-only and fixed at construction, so a script can use the
        /// controls but cannot swap them.
        /// </summary>
        public class FormEventArgs
        {
            /// <summary>
            /// Set once in the constructor from panelTop; the form always passes panelTop here.
            /// </summary>
            private PanelControl myPanelCriteria;
            /// <summary>
            /// Set once from panelCenter, the panel that holds the inquiry, preview, print, toggle
            /// and cancel buttons.
            /// </summary>
            private PanelControl myPanelButtons;
            private XtraTabControl myTabControl;
            private GridControl myGridControl;
            private FormARAPContraPrintListing myForm;
            /// <summary>
            /// The same command instance the form uses for searches, so a script works on the same
            /// object that fills the grid.
            /// </summary>
            private ARAPContraReportCommand myCommand;

            /// <summary>
            /// The arguments are stored exactly as given, with no null checks, so a getter returns
            /// null if the caller passed null.
            /// </summary>
            public FormEventArgs(PanelControl pnlCriteria, PanelControl pnlButtons, XtraTabControl tabControl, GridControl gridControl, FormARAPContraPrintListing form, ARAPContraReportCommand cmd)
            {
                myPanelCriteria = pnlCriteria;
                myPanelButtons = pnlButtons;
                myTabControl = tabControl;
                myGridControl = gridControl;
                myForm = form;
                myCommand = cmd;
            }

            /// <summary>
            /// Exposes the form's own ARAPContraReportCommand, the one that fills the result table.
            /// </summary>
            public ARAPContraReportCommand Command { get { return myCommand; } }
                        
            public PanelControl PanelCriteria { get { return myPanelCriteria; } }
            public PanelControl PanelButtons { get { return myPanelButtons; } }
            public XtraTabControl TabControl { get { return myTabControl; } }
            public GridControl GridControl { get { return myGridControl; } }
            public FormARAPContraPrintListing Form { get { return myForm; } }
        }

        /// <summary>
        /// Adds no members. The form passes this object's runtime type in the Type array given to
        /// RunMethod for OnFormInitialize, so the distinct type is what separates the initialize
        /// call from the inquiry call.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(PanelControl pnlCriteria, PanelControl pnlButtons, XtraTabControl tabControl, GridControl gridControl, FormARAPContraPrintListing form, ARAPContraReportCommand cmd)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
            }
        }

        /// <summary>
        /// Passed to OnFormInquiry after a search. It also carries the result table, which is the
        /// form's own myDataTable rather than a separate table.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            private DataTable myResultTable;

            /// <summary>
            /// resultTable is stored as given; the form passes myDataTable, the table currently
            /// bound to the grid.
            /// </summary>
            public FormInquiryEventArgs(PanelControl pnlCriteria, PanelControl pnlButtons, XtraTabControl tabControl, GridControl gridControl, FormARAPContraPrintListing form, DataTable resultTable, ARAPContraReportCommand cmd)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
                myResultTable = resultTable;
            }

            public DataTable ResultTable { get { return myResultTable; } }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The order of steps matters. LoadCriteria must run before InitUserControls, because the
        /// selectors are given filter objects taken from myReportingCriteria. The grid must be
        /// initialised before the search-result control and the UDF columns are attached to it.
        /// RefreshDesignReport runs once here and again on each access-right change through the
        /// listener registered below.
        /// </summary>
        public FormARAPContraPrintListing(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // The script object created here is kept for the form's lifetime. The load handler
            // uses it to run OnFormInitialize, and each search uses it to run OnFormInquiry.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "ARAPContraPrintListingReport");

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myCommand = ARAPContraReportCommand.Create(dbSetting);

            // Starts both buttons on the document report type. LoadCriteria then reapplies the
            // type stored in the criteria through cbEditReportType_SelectedIndexChanged.
            previewButton1.ReportType = "ARAP Contra Document";
            previewButton1.SetDBSetting(myDBSetting);
            printButton1.ReportType = "ARAP Contra Document";
            printButton1.SetDBSetting(myDBSetting);

            // One table instance serves the whole life of the form. Searches fill it in place, and
            // MasterDataTable and the selection properties read from it.
            myDataTable = new DataTable();
            LoadCriteria();

            gridControl1.ForceInitialize();
            // Ties the search-result control to the ToBeUpdate field. CheckAll and
            // KeepSearchResult then act on that column of the grid.
            ucSearchResult1.Initialize(gridView1, "ToBeUpdate");

            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            udfUtil.SetupListingReportGrid(gridView1, "ARAPContra");

            // ReloadAllColumns is passed as the layout callback. When it fires, the form searches
            // again with every column and keeps doing so for later inquiries.
            new CustomizeGridLayout(myDBSetting, this.Name, gridView1, new EventHandler(ReloadAllColumns));            
            
            InitUserControls();
            InitializeSettings();
            InitFormControls();
            RefreshDesignReport(); 

            // Records mouse-down state on the grid, so the double-click handler can tell a
            // left-button double-click from others.
            myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
            myMouseDownHelper.Init(gridView1);

            // Passing this with the delegate ties the listener to the form. The design-report menu
            // items then follow access-right changes while the window is open.
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "A_R_and_A_P_Contra_Entry.htm#ar026");

            // Logs the window opening under the current login user ID, with empty document fields
            // and zero keys.
            Activity.Log(dbSetting, "", 0L, 0L, Localizer.GetString(ContraString.OpenedPrintARAPContraListingWindow, myUserAuthentication.LoginUserID), "");
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Returns the live result table, not a copy. Changes a caller makes to it show up in the
        /// grid and in the selection that preview and print use.
        /// </summary>
        public DataTable MasterDataTable
        {
            get { return myDataTable; }
        }

        /// <summary>
        /// Each read commits pending grid edits and scans the table again. If nothing is ticked, it
        /// shows a message and returns null instead of an empty string.
        /// </summary>
        public string SelectedDocNosInString 
        {
            get { return GenerateDocNosToString(); }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Registers display formats for the listed fields with FormControlUtil and applies them to
        /// the form's controls. It then adds group summaries to the grid: a row count keyed on
        /// DocNo, and sums of the AR/AP knock-off and unapplied amounts. The sums use the
        /// local-currency format string from DecimalSetting, so group footers show the same number
        /// of decimals as other local amounts.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil u = new FormControlUtil(myDBSetting);
            u.AddField("CurrencyRate", "CurrencyRate");
            u.AddField("DocDate", "Date");
            u.AddField("ARKnockOffAmt", "Currency");
            u.AddField("APKnockOffAmt", "Currency");
            u.AddField("ARLocalNetTotal", "Currency");
            u.AddField("APLocalNetTotal", "Currency");            
            u.AddField("ARUnappliedAmount", "Currency");
            u.AddField("APUnappliedAmount", "Currency");
            u.AddField("NetTotal", "Currency");
            u.InitControls(this);

            DecimalSetting ds = DecimalSetting.GetOrCreate(myDBSetting);
            string localAmountFormat = ds.GetCurrencyFormatString(0);

            // The count summary uses a plain {0} placeholder. Only the amount summaries take the
            // currency format.
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.Transaction, "{0}"));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "ARKnockOffAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.AR_KnockOffAmt, localAmountFormat));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "APKnockOffAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.AP_KnockOffAmt, localAmountFormat));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "ARUnappliedAmount", null, Localizer.GetString(GridGroupSummaryItemStringId.AR_UnappliedAmount, localAmountFormat));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "APUnappliedAmount", null, Localizer.GetString(GridGroupSummaryItemStringId.AP_UnappliedAmount, localAmountFormat));
        }

        /// <summary>
        /// Writes the whole criteria object to the same setting name that LoadCriteria reads.
        /// Grouping, sorting, filters, dates and check-box choices therefore carry over to the next
        /// time the window opens.
        /// </summary>
        private void SaveCriteria()
        {
            PersistenceUtil.SaveUserSetting(myReportingCriteria, "ARAPContraDocumentListingReport.setting");
        }

        /// <summary>
        /// The combo items are filled from the enum strings before any SelectedIndex is set. The
        /// GroupBy, SortBy and cancelled indexes stored in the criteria therefore line up with enum
        /// order. The dates default to the first of the current month through today, and are then
        /// overwritten by the stored criteria dates. Each assignment below also fires its control's
        /// change handler. Because myReportingCriteria is already set by then, those handlers write
        /// the same values straight back.
        /// </summary>
        private void LoadCriteria()
        {
            this.cbEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ARListingGroupByOption)));
            this.cbEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            this.cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));
            this.dateEditFrom.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            this.dateEditTo.DateTime = DateTime.Now.Date;
            // This runs while myReportingCriteria is still null, so the change handler returns
            // without doing anything. The index only serves as the default report type for
            // brand-new criteria.
            this.cbEditReportType.SelectedIndex = 1;    

            // Returns null when no setting has been saved yet. In that case a fresh criteria
            // object is created and given the current report-type index.
            myReportingCriteria = (ARAPContraReportingCriteria)PersistenceUtil.LoadUserSetting("ARAPContraDocumentListingReport.setting");
            
            if (myReportingCriteria == null)
            {
                myReportingCriteria = new ARAPContraReportingCriteria();
                myReportingCriteria.ReportTypeOption = this.cbEditReportType.SelectedIndex;
            }

            this.cbEditReportType.SelectedIndex = myReportingCriteria.ReportTypeOption;
            // Called directly because setting SelectedIndex to a value it already holds does not
            // raise the event. This call makes sure the preview and print buttons get the report
            // type that matches the stored option.
            cbEditReportType_SelectedIndexChanged(this.cbEditReportType, EventArgs.Empty);

            cbEditGroupBy.SelectedIndex = (int)myReportingCriteria.GroupBy;
            cbEditSortBy.SelectedIndex = (int)myReportingCriteria.SortBy;
            ucSearchResult1.KeepSearchResult = myReportingCriteria.KeepSearchResult;
            cbCancelledOption.SelectedIndex = (int)myReportingCriteria.IsPrintCancelled;
            chkEditShowCriteria.Checked = myReportingCriteria.IsShowCriteria;
            chkEditShowTransDesc.Checked = myReportingCriteria.IsShowTransactionDescription;
            chkEditShowProject.Checked = myReportingCriteria.IsShowProject;
            chkEditShowDepartment.Checked = myReportingCriteria.IsShowDepartment;
            chkEditShowControlAccount.Checked = myReportingCriteria.ShowControlAccount;
            dateEditFrom.DateTime = myReportingCriteria.FromDate; ;
            dateEditTo.DateTime = myReportingCriteria.ToDate;

        }

        /// <summary>
        /// Each selector receives a filter object owned by myReportingCriteria. Choices made in the
        /// selectors therefore change the criteria directly, and the command sees them without any
        /// copying back. This must run after LoadCriteria.
        /// </summary>
        private void InitUserControls()
        {
            ucCurrencySelector1.Initialize(myDBSetting, myReportingCriteria.CurrencyFilter);
            ucDebtorSelector1.Initialize(myDBSetting, myReportingCriteria.DebtorFilter);
            ucSalesAgentSelector1.Initialize(myDBSetting, myReportingCriteria.AgentFilter);
            ucAreaSelector1.Initialize(myDBSetting, myReportingCriteria.AreaFilter);
            ucDebtorTypeSelector1.Initialize(myDBSetting, myReportingCriteria.DebtorTypeFilter);
            ucarapContraSelector1.Initialize(myDBSetting, myReportingCriteria.DocumentFilter);
            
            
        }

        /// <summary>
        /// With multi-currency on, the currency code and rate columns are placed at visible
        /// positions 7 and 8 and offered in the column customisation form. With it off, both
        /// columns are hidden (visible index -1) and removed from that form, so a user cannot add
        /// them back.
        /// </summary>
        private void InitializeSettings()
        {
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == true)
            {
                colCurrencyCode.VisibleIndex = 7;
                colCurrencyRate.VisibleIndex = 8;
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

        /// <summary>
        /// Adds the ToBeUpdate boolean column that drives the check boxes. It defaults to false and
        /// allows DBNull; the check editor's NullStyle shows a null as unchecked. Callers check
        /// IndexOf first, because adding a second column with the same name would throw.
        /// </summary>
        private void AddNewColumn()
        {
            // Add Check Column to myData Table
            DataColumn objColumn = new DataColumn();
            objColumn.DataType = typeof(bool);
            objColumn.AllowDBNull = true;
            objColumn.Caption = "Check";
            objColumn.ColumnName = "ToBeUpdate";
            objColumn.DefaultValue = false;
            myDataTable.Columns.Add(objColumn);
        }
        /// <summary>
        /// isSearchAll is passed to BuildSQLColumns to decide which columns are fetched. myInSearch
        /// makes a call that arrives during another search return at once. Pending grid edits are
        /// committed and the grid is detached before the command refills myDataTable. The finally
        /// block clears the guard even if the command throws. In that case the exception propagates
        /// and the script hook is skipped, so OnFormInquiry only runs after a successful search.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            if (myInSearch)
                return;

            
            myInSearch = true;
            // Commits any edit in progress, such as a check box being toggled, into the table
            // before it is cleared and refilled.
            GridViewUtils.UpdateData(gridView1); 

            // Detaching the grid means it does not react row by row while the table is
            // repopulated. It is reattached only when the fill succeeds, so a failed search leaves
            // the grid empty.
            gridControl1.DataSource = null;
            try
            {             
                gridControl1.MainView.UpdateCurrentRow();
                // Copies the keep-result choice into the criteria so the command can honour it,
                // and so it is saved with the other settings.
                myReportingCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
                string strSQLColumns = CommonFunction.BuildSQLColumns(isSearchAll, gridView1.Columns.View);
                myCommand.DocumentListingBasicSearch(myReportingCriteria, strSQLColumns, myDataTable, "ToBeUpdate");

                // The command is told the check-column name, but the column is still added here if
                // the table lacks it, for example on the first search into the empty table.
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

            FormInquiryEventArgs e = new FormInquiryEventArgs(panelTop, panelCenter, tabControl1, gridControl1, this, myDataTable, myCommand);
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { e.GetType() }, new object[] { e });
        }
 
        /// <summary>
        /// The advanced criteria object is created once and kept, so the dialog reopens with the
        /// user's previous choices. The search runs only when the dialog returns OK. An
        /// AppException is shown as an error message, and other exceptions propagate after the
        /// cursor and the search guard are restored. The OnFormInquiry hook runs after any OK
        /// search that did not throw anything other than an AppException.
        /// </summary>
        private void AdvanceSearch()
        {
            if (myCriteria == null)
            {
                myCriteria = new ARAPContraAdvanceCriteria(myDBSetting);
            }

            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            
            using (FormAdvancedSearch adlg = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (adlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The column is added before the command runs here, unlike in BasicSearch, so
                    // the command always gets a table that already has ToBeUpdate.
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    {
                        AddNewColumn();
                    }

                    
                    // Shows the advanced criteria as readable lines in the criteria tab, in place
                    // of the basic criteria text.
                    memoEdit_Criteria.Lines = myCriteria.BuildReadableTextArray();
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;

                    // The previous cursor is saved so the finally block can restore it whatever
                    // the search outcome.
                    Cursor oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    // This path sets myInSearch but does not check it first. Its only effect is to
                    // make a BasicSearch started meanwhile return at once.
                    myInSearch = true;
                    gridControl1.DataSource = null;

                    try
                    {
                        string strSQLColumns = CommonFunction.BuildSQLColumns(false, gridView1.Columns.View);
                        myCommand.AdvanceSearch(myCriteria, strSQLColumns, myDataTable, "ToBeUpdate");
                        gridControl1.DataSource = myDataTable;
                        // Ticks every returned row, so preview and print use the whole result
                        // unless the user clears some ticks.
                        ucSearchResult1.CheckAll();
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                    finally
                    {
                        myInSearch = false;
                        Cursor.Current = oldCursor;
                    }

                    FormInquiryEventArgs e = new FormInquiryEventArgs(panelTop, panelCenter, tabControl1, gridControl1, this, myDataTable, myCommand);
                    myScriptObject.RunMethod("OnFormInquiry", new Type[] { e.GetType() }, new object[] { e });
                }
            }
        }


        /// <summary>
        /// Builds a comma-separated list of ticked document numbers, each wrapped in single quotes
        /// with embedded quotes doubled. For example, ticked rows "A1" and "O'B" give 'A1', 'O''B'.
        /// With nothing ticked it shows a message, sets DialogResult to None so a modally shown
        /// form stays open, and returns null.
        /// </summary>
        private string GenerateDocNosToString()
        {
            GridViewUtils.UpdateData(gridView1);
            // The filter matches only rows whose ToBeUpdate is true. Rows holding false or DBNull
            // are left out.
            DataRow[] rows = myDataTable.Select("ToBeUpdate = True");

            if (rows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_ARAPContraNotSelected));
                this.DialogResult = DialogResult.None;
                return null;
            }

            // The separator goes in before every item except the first, so the result has no
            // trailing comma.
            string s = "";

            foreach (DataRow row in rows)
            {
                if (s.Length != 0)
                    s += ", ";

                s += "'" + row["DocNo"].ToString().Replace("'", "''") + "'";
            }

            return s;
        }

        /// <summary>
        /// Callback for the grid-layout customisation. It sets the all-columns flag for good, so
        /// later inquiries also fetch every column, and runs a search at once.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            BasicSearch(true);
        }

        #endregion

        #region Events
        /// <summary>
        /// Maps the selected text back to the enum by comparing it with each option's localised
        /// string rather than by index. This keeps working after SetModuleFeature removes the
        /// Currency entry and shifts the positions of later items. If no string matches, GroupBy is
        /// left unchanged.
        /// </summary>
        private void cbEditGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
            {
                if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ARListingGroupByOption.None))
                {
                    this.myReportingCriteria.GroupBy = ARListingGroupByOption.None;
                }
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ARListingGroupByOption.DebtorCode))
                {
                    this.myReportingCriteria.GroupBy = ARListingGroupByOption.DebtorCode;
                }
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ARListingGroupByOption.DebtorType))
                {
                    this.myReportingCriteria.GroupBy = ARListingGroupByOption.DebtorType;
                }
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ARListingGroupByOption.Agent))
                {
                    this.myReportingCriteria.GroupBy = ARListingGroupByOption.Agent;
                }
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ARListingGroupByOption.Currency))
                {
                    this.myReportingCriteria.GroupBy = ARListingGroupByOption.Currency;
                }
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ARListingGroupByOption.Area))
                {
                    this.myReportingCriteria.GroupBy = ARListingGroupByOption.Area;
                }
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ARListingGroupByOption.Date))
                {
                    this.myReportingCriteria.GroupBy = ARListingGroupByOption.Date;
                }
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ARListingGroupByOption.Month))
                {
                    this.myReportingCriteria.GroupBy = ARListingGroupByOption.Month;
                }
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ARListingGroupByOption.Year))
                {
                    this.myReportingCriteria.GroupBy = ARListingGroupByOption.Year;
                }
            }
        }

        /// <summary>
        /// The stored sort option is updated only when it differs from the combo index. The grid
        /// sort is reapplied only when an item is actually selected, meaning the text is not empty.
        /// </summary>
        private void cbEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
            {
                if ((int) this.myReportingCriteria.SortBy != this.cbEditSortBy.SelectedIndex)
                {
                    this.myReportingCriteria.SortBy = (ListingSortByOption)this.cbEditSortBy.SelectedIndex;
                }

                if (cbEditSortBy.Text != "")
                {
                    SortByOption();
                }
            }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
         
        /// <summary>
        /// Toggles the criteria panel and sets the button caption to the opposite action, Hide
        /// while it is shown and Show while it is hidden.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            panelTop.Visible = !panelTop.Visible;
            if (panelTop.Visible)
                sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
            else
                sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
        }

        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            AdvanceSearch();
        }

        /// <summary>
        /// The dates are copied into the criteria before an empty editor value is normalised from
        /// DBNull to null. The range check runs only when the To date has a value. If From is later
        /// than To, it shows an error, focuses From and stops before searching. After the search it
        /// applies the sort, ticks all rows, shows the readable criteria, and enables the options
        /// toggle only when the grid is bound. It finally logs the inquiry along with the criteria
        /// text.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            myReportingCriteria.FromDate = dateEditFrom.DateTime;
            myReportingCriteria.ToDate = dateEditTo.DateTime;

            if (dateEditFrom.EditValue == DBNull.Value)
                dateEditFrom.EditValue = null;

            if (dateEditTo.EditValue == DBNull.Value)
                dateEditTo.EditValue = null;

            if (dateEditTo.EditValue != null && (this.dateEditFrom.DateTime > dateEditTo.DateTime))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DataRangeIncorrectly_FromDateIsLargerThanToDate));
                dateEditFrom.Focus();
                return;
            }

            // Passes the sticky all-columns flag, so after a layout-triggered reload every later
            // inquiry also fetches all columns.
            BasicSearch(myLoadAllColumns);

            if (cbEditSortBy.Text != "")
            {
                SortByOption();
            }
            // Every returned row starts ticked.
            ucSearchResult1.CheckAll();
            memoEdit_Criteria.Lines = myReportingCriteria.ReadableTextArray;
            // A search that throws leaves DataSource null. The toggle stays disabled in that case,
            // so the criteria panel cannot be hidden while there is no result.
            sbtnToggleOptions.Enabled = (gridControl1.DataSource != null);
            gridControl1.Focus();

            Activity.Log(myDBSetting, "", 0L, 0L, Localizer.GetString(ContraString.InquiredPrintARAPContraListing, myUserAuthentication.LoginUserID), memoEdit_Criteria.Text);
        }

        /// <summary>
        /// Index 0 maps to Exclude and index 1 to Include. Every other index, including -1 for no
        /// selection, maps to Only.
        /// </summary>
        private void cbCancelledOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
            {
                if (cbCancelledOption.SelectedIndex == 0)
                {
                    myReportingCriteria.IsPrintCancelled = CancelledDocumentOption.Exclude;
                }
                else if (cbCancelledOption.SelectedIndex == 1)
                {
                    myReportingCriteria.IsPrintCancelled = CancelledDocumentOption.Include;
                }
                else
                {
                    myReportingCriteria.IsPrintCancelled = CancelledDocumentOption.Only;
                }
            }
        }

        /// <summary>
        /// Saves the criteria when the window is closing. Dispose saves them again, so the file
        /// holds the latest values either way.
        /// </summary>
        private void FormARAPConraList_Closing(object sender, CancelEventArgs e)
        {
            SaveCriteria();
        }

        /// <summary>
        /// Works for the whole form because KeyPreview is set, so the form sees keys before the
        /// focused control. F9 runs inquiry, F8 preview, F7 print and F6 toggles the options. Each
        /// shortcut acts only when its button is enabled, the same as a mouse click.
        /// </summary>
        private void FormARAPContraPrintSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sbtnInquiry.Enabled)
                    sbtnInquiry.PerformClick();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (previewButton1.Enabled)
                    previewButton1.PerformClick();
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (printButton1.Enabled)
                    printButton1.PerformClick();
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled)
                    sbtnToggleOptions.PerformClick();
            }
        }

        private void chkEditShowCriteria_CheckedChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
            {
                this.myReportingCriteria.IsShowCriteria = this.chkEditShowCriteria.Checked;
            }
        }

        /// <summary>
        /// Joins the items' string forms with ", " and adds no separator after the last one. For
        /// example, keys 5, 9 and 12 give "5, 9, 12". An empty list gives "", which preview and
        /// print treat as no selection.
        /// </summary>
        public static string ArrayToString(ArrayList list)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                builder.Append(list[i]);
                if (i != (list.Count - 1))
                {
                    builder.Append(", ");
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Unlike the show-criteria handler, this one has no null guard. It relies on
        /// myReportingCriteria being set before the check box can change, which LoadCriteria
        /// ensures.
        /// </summary>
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
        /// Applies module-dependent layout first, then listens for module changes. The delegate is
        /// kept in a field so Dispose can remove the same instance. The OnFormInitialize script
        /// hook runs last, when the form's layout is already final.
        /// </summary>
        private void FormARAPContraPrintSearch_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);


            FormInitializeEventArgs arg = new FormInitializeEventArgs(panelTop, panelCenter, tabControl1, gridControl1, this, myCommand);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { arg.GetType() }, new object[] { arg });
        }

        /// <summary>
        /// Only a selection of more than one row has an effect: every selected row gets its check
        /// box ticked. A single-row selection is ignored, so clicking one row does not tick it, and
        /// selection changes never untick anything.
        /// </summary>
        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            GridView view = (GridView)sender;

            int[] rowIndexes = view.GetSelectedRows();
            if (rowIndexes == null || rowIndexes.Length <= 1)
                return;

            for (int i = 0; i < rowIndexes.Length; i++)
            {
                DataRow dataRow = view.GetDataRow(rowIndexes[i]);
                if (dataRow != null)
                    dataRow["ToBeUpdate"] = true;
            }
            
        }

        /// <summary>
        /// Index 0 sets both buttons to the document report type; any other index sets the listing
        /// type. SetDBSetting is called again after each change. The new option is stored in the
        /// criteria so it is saved and restored.
        /// </summary>
        private void cbEditReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
            {
                this.myReportingCriteria.ReportTypeOption = this.cbEditReportType.SelectedIndex; 

                if (this.cbEditReportType.SelectedIndex == 0)
                {
                    this.previewButton1.ReportType = "ARAP Contra Document";
                    this.previewButton1.SetDBSetting(myDBSetting);
                    this.printButton1.ReportType = "ARAP Contra Document";
                    this.printButton1.SetDBSetting(myDBSetting); 
                }
                else
                {
                    this.previewButton1.ReportType = "ARAP Contra Listing";
                    this.previewButton1.SetDBSetting(myDBSetting);
                    this.printButton1.ReportType = "ARAP Contra Listing";
                    this.printButton1.SetDBSetting(myDBSetting);
                }
            }
        }

        /// <summary>
        /// The access right checked depends on the report type. If no search has run yet, it clicks
        /// Inquiry first, so previewing straight away still uses the current criteria. If no row is
        /// ticked, it shows a message and leaves a modally shown form open. Otherwise it builds
        /// ReportInfo with the matching print and export rights and the readable criteria. It then
        /// previews either the document data source or the listing data source for the ticked keys.
        /// </summary>
        private void previewButton1_Preview(object sender, PrintEventArgs e)
        {
            if (cbEditReportType.SelectedIndex == 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_DOC_REPORT_PREVIEW", this))
                    return;
            }
            else
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_LISTING_REPORT_PREVIEW", this))
                    return;
            }

            // PerformClick goes through the full inquiry handler. If the date range is invalid, no
            // search runs, the table has no ticked rows, and the empty-selection message below
            // follows.
            if (gridControl1.DataSource == null)
                sbtnInquiry.PerformClick();

            if (SelectedDocKeysInString == "")
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoRecordSelected));
                this.DialogResult = DialogResult.None;
                return;
            }
            // A separate command instance is created here only to supply ReportOption. The report
            // data itself comes from myCommand.
            ARAPContraReportCommand cmd = ARAPContraReportCommand.Create(myDBSetting);

            if (cbEditReportType.SelectedIndex == 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_DOC_REPORT_PREVIEW", this))
                    return;

                ReportInfo info = new ReportInfo(Localizer.GetString(ContraString.BatchPrintARAPContra),
                    "AR_AP_CONTRA_DOC_REPORT_PRINT",
                    "AR_AP_CONTRA_DOC_REPORT_EXPORT",
                    myReportingCriteria.ReadableText);



                ReportTool.PreviewReport("ARAP Contra Document",
                    myCommand.GetReportDataSource(SelectedDocKeysInString, this.ARAPContraReportingCriteria),
                    myDBSetting,
                    e.DefaultReport,
                    false,
                    cmd.ReportOption, info);
            }
            else
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_LISTING_REPORT_PREVIEW", this))
                    return;

                ReportInfo info = new ReportInfo(Localizer.GetString(ContraString.PrintARAPContraListing),
                    "AR_AP_CONTRA_LISTING_REPORT_PRINT",
                    "AR_AP_CONTRA_LISTING_REPORT_EXPORT",
                    myReportingCriteria.ReadableText);



                ReportTool.PreviewReport("ARAP Contra Listing",
                    myCommand.GetDocumentListingReportDataSource(SelectedDocKeysInString, this.ARAPContraReportingCriteria),
                    myDBSetting,
                    e.DefaultReport,
                    false,
                    cmd.ReportOption, info);
            }
        }

        /// <summary>
        /// Mirrors the preview handler but checks the print rights and sends the report straight to
        /// the printer through PrintReport. It uses the same rule for running the inquiry first,
        /// the same empty-selection message and the same choice of data source.
        /// </summary>
        private void printButton1_Print(object sender, PrintEventArgs e)
        {
            if (cbEditReportType.SelectedIndex == 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_DOC_REPORT_PRINT", this))
                    return; 
            }
            else
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_LISTING_REPORT_PRINT", this))
                    return; 
            }

            if (gridControl1.DataSource == null)
                sbtnInquiry.PerformClick();

            if (SelectedDocKeysInString == "")
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoRecordSelected));
                this.DialogResult = DialogResult.None;
                return;
            }
            ARAPContraReportCommand cmd = ARAPContraReportCommand.Create(myDBSetting);

            if (cbEditReportType.SelectedIndex == 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_DOC_REPORT_PRINT", this)) 
                    return;

                ReportInfo info = new ReportInfo(Localizer.GetString(ContraString.BatchPrintARAPContra),
                    "AR_AP_CONTRA_DOC_REPORT_PRINT",
                    "AR_AP_CONTRA_DOC_REPORT_EXPORT",
                    myReportingCriteria.ReadableText);

                ReportTool.PrintReport("ARAP Contra Document",
                      myCommand.GetReportDataSource(SelectedDocKeysInString, this.ARAPContraReportingCriteria),
                      myDBSetting,
                      e.DefaultReport,
                      cmd.ReportOption, info);
            }
            else
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_LISTING_REPORT_PRINT", this)) 
                    return;

                ReportInfo info = new ReportInfo(Localizer.GetString(ContraString.PrintARAPContraListing),
                    "AR_AP_CONTRA_LISTING_REPORT_PRINT",
                    "AR_AP_CONTRA_LISTING_REPORT_EXPORT",
                    myReportingCriteria.ReadableText);

                ReportTool.PrintReport("ARAP Contra Listing",
                      myCommand.GetDocumentListingReportDataSource(SelectedDocKeysInString, this.ARAPContraReportingCriteria),
                      myDBSetting,
                      e.DefaultReport,
                      cmd.ReportOption, info);
            }
        }        
        #endregion


        /// <summary>
        /// Turns the stored Cancelled flag into display text: "T" becomes "Cancelled" and every
        /// other value becomes an empty cell. A null value is left as it is.
        /// </summary>
        private void repositoryItemTextEdit_Cancelled_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
                return;

            if (e.Value.ToString() == "T")
                e.Value = "Cancelled";
            else
                e.Value = "";
        }

        #region Module Features

        /// <summary>
        /// Refreshes the currency columns, then lays out the filter area for the current
        /// multi-currency setting. With multi-currency off, the currency selector is hidden, the
        /// controls below it move up, the filter group becomes shorter, and Currency is removed
        /// from the group-by list. With it on, the reverse happens and Currency is put back at
        /// position 4 if it is missing. The Contains checks make repeated calls harmless.
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController m = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            int x, y;
            InitializeSettings();            
            if (m.MultiCurrency.Enable == false)
            {
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;

                // Positions are design coordinates at 96 DPI, scaled by the form's
                // AutoScaleDimensions. At 144 DPI, for example, Width/96 is 1.5, so x = 4 becomes
                // 6 and y = 114 becomes 171.
                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 4));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 114));
                lblArea.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 128));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 112));
                this.ucAreaSelector1.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 4));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 136));
                this.lblCancelled.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 128));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 134));
                this.cbCancelledOption.Location = new Point(x, y);
                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 378));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 134));
                this.simpleButtonAdvanceSearch.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 270));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 100));
                this.gbDetailedGL.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 270));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 90));
                this.gbReportOption.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 510));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 184));
                this.gbFilter.Size = new Size(x, y); 

                // The item is removed by its localised text, not by index.
                // cbEditGroupBy_SelectedIndexChanged also matches by text, so the remaining items
                // still map to the right enum values.
                if(this.cbEditGroupBy.Properties.Items.Contains(Localizer.GetString(ARListingGroupByOption.Currency)))
                {
                    this.cbEditGroupBy.Properties.Items.BeginUpdate();
                    this.cbEditGroupBy.Properties.Items.Remove(Localizer.GetString(ARListingGroupByOption.Currency));
                    this.cbEditGroupBy.Properties.Items.EndUpdate();
                }
            }
            else
            {
                lblCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 4));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 136));
                lblArea.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 128));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 134));
                this.ucAreaSelector1.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 4));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 158));
                this.lblCancelled.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 128));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 156));
                this.cbCancelledOption.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 378));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 154));
                this.simpleButtonAdvanceSearch.Location = new Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 270));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 100));
                this.gbDetailedGL.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 270));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 90));
                this.gbReportOption.Size = new Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 510));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 202));
                this.gbFilter.Size = new Size(x, y);

                if (!this.cbEditGroupBy.Properties.Items.Contains(Localizer.GetString(ARListingGroupByOption.Currency)))
                {
                    this.cbEditGroupBy.Properties.Items.BeginUpdate();
                    this.cbEditGroupBy.Properties.Items.Insert(4, Localizer.GetString(ARListingGroupByOption.Currency));
                    this.cbEditGroupBy.Properties.Items.EndUpdate();
                }
            }
        }

        /// <summary>
        /// The module controller calls this listener. BeginInvoke queues SetModuleFeature on the
        /// form's UI thread and returns without waiting.
        /// </summary>
        private void InvokeModuleFeature(TelroNex.Controller.ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }
        #endregion 

        private void chkEditShowControlAccount_CheckedChanged(object sender, EventArgs e)
        {
            myReportingCriteria.ShowControlAccount = chkEditShowControlAccount.Checked;
        }

        private void barBtnDesignDocumentStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReportTool.DesignReport("ARAP Contra Document", myDBSetting);
        }

        private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReportTool.DesignReport("ARAP Contra Listing", myDBSetting);
        }

         

        /// <summary>
        /// Shows both design-report menu items only when the user has the report-tools right. It is
        /// virtual and is also run by the access-right listener, so the menu follows rights changes
        /// while the window is open.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            bool allow = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignDocumentStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(allow);
            barBtnDesignListingStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(allow);
        }

        #region Sorting
        /// <summary>
        /// Sort option index 0 sorts by DocNo and index 1 by DocDate, both ascending. The other
        /// column's sort is cleared, so only one column sorts at a time. An index outside 0–1,
        /// including -1, clears both.
        /// </summary>
        private void SortByOption()
        {
            ListingSortByOption sortBy = (ListingSortByOption)cbEditSortBy.SelectedIndex;
            string[] columnNames = new string[2] { "DocNo", "DocDate" };

            for (int i = 0; i < columnNames.Length; ++i)
            {
                string n = columnNames[i];
                gridView1.Columns[n].SortOrder = (i == (int)sortBy) ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.None;
            }
        }
        #endregion

        #region Go To Document  Interface
        /// <summary>
        /// Opens the document behind the grid's focused row through DocumentDispatcher, using type
        /// code "CT" and the row's DocKey. When no data row is focused, for example on a group row,
        /// nothing happens.
        /// </summary>
        private void GoToDocument()
        {
            GridView view = (GridView)gridControl1.FocusedView;
            DataRow dataRow = view.GetDataRow(view.FocusedRowHandle);

            if (dataRow != null)
            {
                string DocType = "CT";
                long DocKey = CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]);
                TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, DocType, DocKey);
            }
        }
        #endregion

        /// <summary>
        /// Drill-down happens only on a left-button double-click that lands on a row, and only for
        /// users who hold the drill-down right. Clicks on headers or empty space do nothing.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;
            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo((GridView)sender);
            if (hitInfo.InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        private void gridView1_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting, true);
        }

        #region Field
        /// <summary>
        /// Passed to every helper, command and selector that needs the database context, and used
        /// again in Dispose to find the module controller.
        /// </summary>
        DBSetting myDBSetting;
        DataTable myDataTable;
        ARAPContraReportCommand myCommand;
        /// <summary>
        /// Advanced-search criteria, created the first time the advanced search opens and reused
        /// after that.
        /// </summary>
        ARAPContraAdvanceCriteria myCriteria;
        public static string myColumnName;

        /// <summary>
        /// True while a search is running. BasicSearch returns at once when it is set.
        /// </summary>
        bool myInSearch;
        /// <summary>
        /// The single criteria object that all control handlers write into. It is loaded and saved
        /// as the user setting and passed to the command and the report tool.
        /// </summary>
        ARAPContraReportingCriteria myReportingCriteria;
        /// <summary>
        /// Becomes true after the grid layout requests a reload and never goes back to false. From
        /// then on, inquiries fetch all columns.
        /// </summary>
        bool myLoadAllColumns;
        /// <summary>
        /// Keeps the exact delegate registered in the load handler, so Dispose can remove it from
        /// the module controller.
        /// </summary>
        ModuleControllerListenerDelegate myModuleDelegate;

        MouseDownHelper myMouseDownHelper; 
        ScriptObject myScriptObject;

        UserAuthentication myUserAuthentication;

        #endregion

        /// <summary>
        /// Saves the criteria and detaches the module listener before releasing components. Both
        /// steps run even when disposing is false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SaveCriteria();
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reads the document keys from rows whose ToBeUpdate is ticked and joins them with
        /// ArrayToString. Preview and print treat an empty result as no selection.
        /// </summary>
        public string SelectedDocKeysInString
        {
            get { return ArrayToString(new ArrayList(CommonFunction.GetDocKeyList("ToBeUpdate", myDataTable))); }
        }

        public string ColumnName
        {
            get { return myColumnName; }
        }

        /// <summary>
        /// Returns the live criteria object. The report data-source calls pass it along with the
        /// selected keys.
        /// </summary>
        public ARAPContraReportingCriteria ARAPContraReportingCriteria
        {
            get { return myReportingCriteria; }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the controls, binds grid columns to data fields, and wires every event handler
        /// used above. Most captions, sizes and positions come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormARAPContraPrintListing));
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_Cancelled = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRef = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAPKnockOffAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colARKnockoffAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colARUnappliedAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAPUnappliedAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.tabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit_Criteria = new DevExpress.XtraEditors.MemoEdit();
            this.panelTop = new DevExpress.XtraEditors.PanelControl();
            this.cbEditReportType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label17 = new System.Windows.Forms.Label();
            this.gbDetailedGL = new DevExpress.XtraEditors.GroupControl();
            this.chkEditShowControlAccount = new DevExpress.XtraEditors.CheckEdit();
            this.chkEditShowTransDesc = new DevExpress.XtraEditors.CheckEdit();
            this.chkEditShowProject = new DevExpress.XtraEditors.CheckEdit();
            this.chkEditShowDepartment = new DevExpress.XtraEditors.CheckEdit();
            this.gbReportOption = new DevExpress.XtraEditors.GroupControl();
            this.chkEditShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cbEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.label7 = new System.Windows.Forms.Label();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.ucarapContraSelector1 = new CYDETOR.TelroNex.FilterUI.UCARAPContraSelector();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.cbCancelledOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblDebtor = new System.Windows.Forms.Label();
            this.ucDebtorSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.lblDebtorType = new System.Windows.Forms.Label();
            this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            this.lblSalesAgent = new System.Windows.Forms.Label();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.lblArea = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
            this.panelCenter = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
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
            this.barBtnDesignDocumentStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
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
            ((System.ComponentModel.ISupportInitialize)(this.cbEditReportType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailedGL)).BeginInit();
            this.gbDetailedGL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowControlAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowTransDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowDepartment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).BeginInit();
            this.gbReportOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCenter)).BeginInit();
            this.panelCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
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
            this.tabPage1.Controls.Add(this.gridControl1);
            this.tabPage1.Controls.Add(this.ucSearchResult1);
            this.tabPage1.Name = "tabPage1";
            resources.ApplyResources(this.tabPage1, "tabPage1");
            // 
            // gridControl1
            // 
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
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCheck,
            this.colDocNo,
            this.colDocDate,
            this.colDebtorCode,
            this.colDebtorName,
            this.colCreditorCode,
            this.colCreditorName,
            this.colDescription,
            this.colCurrencyCode,
            this.colNetTotal,
            this.colCurrencyRate,
            this.colCancelled,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colCreatedTimeStamp,
            this.colCreatedUserID,
            this.colDeptNo,
            this.colDeptDesc,
            this.colProjNo,
            this.colProjDesc,
            this.colRef,
            this.colAPKnockOffAmount,
            this.colARKnockoffAmount,
            this.colJournalType,
            this.colARUnappliedAmount,
            this.colAPUnappliedAmount});
            this.gridView1.GridControl = this.gridControl1;
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridView1_CustomDrawGroupPanel);
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colCheck
            // 
            this.colCheck.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colCheck.FieldName = "ToBeUpdate";
            this.colCheck.Name = "colCheck";
            this.colCheck.OptionsColumn.AllowIncrementalSearch = false;
            this.colCheck.OptionsColumn.AllowMove = false;
            this.colCheck.OptionsColumn.AllowSize = false;
            this.colCheck.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.colCheck, "colCheck");
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            this.colDebtorCode.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorName
            // 
            resources.ApplyResources(this.colDebtorName, "colDebtorName");
            this.colDebtorName.FieldName = "DebtorName";
            this.colDebtorName.Name = "colDebtorName";
            this.colDebtorName.OptionsColumn.AllowEdit = false;
            // 
            // colCreditorCode
            // 
            resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
            this.colCreditorCode.FieldName = "CreditorCode";
            this.colCreditorCode.Name = "colCreditorCode";
            this.colCreditorCode.OptionsColumn.AllowEdit = false;
            // 
            // colCreditorName
            // 
            resources.ApplyResources(this.colCreditorName, "colCreditorName");
            this.colCreditorName.FieldName = "CreditorName";
            this.colCreditorName.Name = "colCreditorName";
            this.colCreditorName.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // colNetTotal
            // 
            resources.ApplyResources(this.colNetTotal, "colNetTotal");
            this.colNetTotal.FieldName = "NetTotal";
            this.colNetTotal.Name = "colNetTotal";
            this.colNetTotal.OptionsColumn.AllowEdit = false;
            this.colNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colNetTotal.Summary"))))});
            // 
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            this.colCurrencyRate.OptionsColumn.AllowEdit = false;
            // 
            // colCancelled
            // 
            resources.ApplyResources(this.colCancelled, "colCancelled");
            this.colCancelled.ColumnEdit = this.repositoryItemTextEdit_Cancelled;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            this.colCancelled.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemTextEdit_Cancelled
            // 
            resources.ApplyResources(this.repositoryItemTextEdit_Cancelled, "repositoryItemTextEdit_Cancelled");
            this.repositoryItemTextEdit_Cancelled.Name = "repositoryItemTextEdit_Cancelled";
            this.repositoryItemTextEdit_Cancelled.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit_Cancelled_FormatEditValue);
            // 
            // colLastModified
            // 
            resources.ApplyResources(this.colLastModified, "colLastModified");
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            this.colLastModified.OptionsColumn.AllowEdit = false;
            // 
            // colLastModifiedUserID
            // 
            resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
            this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID.Name = "colLastModifiedUserID";
            this.colLastModifiedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedTimeStamp
            // 
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            this.colCreatedTimeStamp.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            this.colCreatedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            this.colDeptNo.OptionsColumn.AllowEdit = false;
            // 
            // colDeptDesc
            // 
            resources.ApplyResources(this.colDeptDesc, "colDeptDesc");
            this.colDeptDesc.FieldName = "DeptDesc";
            this.colDeptDesc.Name = "colDeptDesc";
            this.colDeptDesc.OptionsColumn.AllowEdit = false;
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            this.colProjNo.OptionsColumn.AllowEdit = false;
            // 
            // colProjDesc
            // 
            resources.ApplyResources(this.colProjDesc, "colProjDesc");
            this.colProjDesc.FieldName = "ProjDesc";
            this.colProjDesc.Name = "colProjDesc";
            this.colProjDesc.OptionsColumn.AllowEdit = false;
            // 
            // colRef
            // 
            resources.ApplyResources(this.colRef, "colRef");
            this.colRef.FieldName = "Ref";
            this.colRef.Name = "colRef";
            this.colRef.OptionsColumn.AllowEdit = false;
            // 
            // colAPKnockOffAmount
            // 
            resources.ApplyResources(this.colAPKnockOffAmount, "colAPKnockOffAmount");
            this.colAPKnockOffAmount.FieldName = "APKnockOffAmt";
            this.colAPKnockOffAmount.Name = "colAPKnockOffAmount";
            this.colAPKnockOffAmount.OptionsColumn.AllowEdit = false;
            this.colAPKnockOffAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colAPKnockOffAmount.Summary"))), resources.GetString("colAPKnockOffAmount.Summary1"), resources.GetString("colAPKnockOffAmount.Summary2"))});
            // 
            // colARKnockoffAmount
            // 
            resources.ApplyResources(this.colARKnockoffAmount, "colARKnockoffAmount");
            this.colARKnockoffAmount.FieldName = "ARKnockOffAmt";
            this.colARKnockoffAmount.Name = "colARKnockoffAmount";
            this.colARKnockoffAmount.OptionsColumn.AllowEdit = false;
            this.colARKnockoffAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colARKnockoffAmount.Summary"))), resources.GetString("colARKnockoffAmount.Summary1"), resources.GetString("colARKnockoffAmount.Summary2"))});
            // 
            // colJournalType
            // 
            resources.ApplyResources(this.colJournalType, "colJournalType");
            this.colJournalType.FieldName = "JournalType";
            this.colJournalType.Name = "colJournalType";
            this.colJournalType.OptionsColumn.AllowEdit = false;
            // 
            // colARUnappliedAmount
            // 
            resources.ApplyResources(this.colARUnappliedAmount, "colARUnappliedAmount");
            this.colARUnappliedAmount.FieldName = "ARUnappliedAmount";
            this.colARUnappliedAmount.Name = "colARUnappliedAmount";
            this.colARUnappliedAmount.OptionsColumn.AllowEdit = false;
            // 
            // colAPUnappliedAmount
            // 
            resources.ApplyResources(this.colAPUnappliedAmount, "colAPUnappliedAmount");
            this.colAPUnappliedAmount.FieldName = "APUnappliedAmount";
            this.colAPUnappliedAmount.Name = "colAPUnappliedAmount";
            this.colAPUnappliedAmount.OptionsColumn.AllowEdit = false;
            // 
            // ucSearchResult1
            // 
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.KeepSearchResult = true;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.memoEdit_Criteria);
            this.tabPage2.Name = "tabPage2";
            resources.ApplyResources(this.tabPage2, "tabPage2");
            // 
            // memoEdit_Criteria
            // 
            resources.ApplyResources(this.memoEdit_Criteria, "memoEdit_Criteria");
            this.memoEdit_Criteria.Name = "memoEdit_Criteria";
            this.memoEdit_Criteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.Font")));
            this.memoEdit_Criteria.Properties.Appearance.Options.UseFont = true;
            this.memoEdit_Criteria.Properties.ReadOnly = true;
            this.memoEdit_Criteria.UseOptimizedRendering = true;
            // 
            // panelTop
            // 
            this.panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTop.Controls.Add(this.cbEditReportType);
            this.panelTop.Controls.Add(this.label17);
            this.panelTop.Controls.Add(this.gbDetailedGL);
            this.panelTop.Controls.Add(this.gbReportOption);
            this.panelTop.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // cbEditReportType
            // 
            resources.ApplyResources(this.cbEditReportType, "cbEditReportType");
            this.cbEditReportType.Name = "cbEditReportType";
            this.cbEditReportType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditReportType.Properties.Buttons"))))});
            this.cbEditReportType.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEditReportType.Properties.Items"),
            resources.GetString("cbEditReportType.Properties.Items1")});
            this.cbEditReportType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditReportType.SelectedIndexChanged += new System.EventHandler(this.cbEditReportType_SelectedIndexChanged);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // gbDetailedGL
            // 
            this.gbDetailedGL.Controls.Add(this.chkEditShowControlAccount);
            this.gbDetailedGL.Controls.Add(this.chkEditShowTransDesc);
            this.gbDetailedGL.Controls.Add(this.chkEditShowProject);
            this.gbDetailedGL.Controls.Add(this.chkEditShowDepartment);
            resources.ApplyResources(this.gbDetailedGL, "gbDetailedGL");
            this.gbDetailedGL.Name = "gbDetailedGL";
            // 
            // chkEditShowControlAccount
            // 
            resources.ApplyResources(this.chkEditShowControlAccount, "chkEditShowControlAccount");
            this.chkEditShowControlAccount.Name = "chkEditShowControlAccount";
            this.chkEditShowControlAccount.Properties.Caption = resources.GetString("chkEditShowControlAccount.Properties.Caption");
            this.chkEditShowControlAccount.CheckedChanged += new System.EventHandler(this.chkEditShowControlAccount_CheckedChanged);
            // 
            // chkEditShowTransDesc
            // 
            resources.ApplyResources(this.chkEditShowTransDesc, "chkEditShowTransDesc");
            this.chkEditShowTransDesc.Name = "chkEditShowTransDesc";
            this.chkEditShowTransDesc.Properties.Caption = resources.GetString("chkEditShowTransDesc.Properties.Caption");
            this.chkEditShowTransDesc.CheckedChanged += new System.EventHandler(this.chkEditShowTransDesc_CheckedChanged);
            // 
            // chkEditShowProject
            // 
            resources.ApplyResources(this.chkEditShowProject, "chkEditShowProject");
            this.chkEditShowProject.Name = "chkEditShowProject";
            this.chkEditShowProject.Properties.Caption = resources.GetString("chkEditShowProject.Properties.Caption");
            this.chkEditShowProject.CheckedChanged += new System.EventHandler(this.chkEditShowProject_CheckedChanged);
            // 
            // chkEditShowDepartment
            // 
            resources.ApplyResources(this.chkEditShowDepartment, "chkEditShowDepartment");
            this.chkEditShowDepartment.Name = "chkEditShowDepartment";
            this.chkEditShowDepartment.Properties.Caption = resources.GetString("chkEditShowDepartment.Properties.Caption");
            this.chkEditShowDepartment.CheckedChanged += new System.EventHandler(this.chkEditShowDepartment_CheckedChanged);
            // 
            // gbReportOption
            // 
            this.gbReportOption.Controls.Add(this.chkEditShowCriteria);
            this.gbReportOption.Controls.Add(this.label18);
            this.gbReportOption.Controls.Add(this.label19);
            this.gbReportOption.Controls.Add(this.cbEditGroupBy);
            this.gbReportOption.Controls.Add(this.cbEditSortBy);
            resources.ApplyResources(this.gbReportOption, "gbReportOption");
            this.gbReportOption.Name = "gbReportOption";
            // 
            // chkEditShowCriteria
            // 
            resources.ApplyResources(this.chkEditShowCriteria, "chkEditShowCriteria");
            this.chkEditShowCriteria.Name = "chkEditShowCriteria";
            this.chkEditShowCriteria.Properties.Caption = resources.GetString("chkEditShowCriteria.Properties.Caption");
            this.chkEditShowCriteria.CheckedChanged += new System.EventHandler(this.chkEditShowCriteria_CheckedChanged);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // cbEditGroupBy
            // 
            resources.ApplyResources(this.cbEditGroupBy, "cbEditGroupBy");
            this.cbEditGroupBy.Name = "cbEditGroupBy";
            this.cbEditGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditGroupBy.Properties.Buttons"))))});
            this.cbEditGroupBy.Properties.DropDownRows = 9;
            this.cbEditGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditGroupBy.SelectedIndexChanged += new System.EventHandler(this.cbEditGroupBy_SelectedIndexChanged);
            // 
            // cbEditSortBy
            // 
            resources.ApplyResources(this.cbEditSortBy, "cbEditSortBy");
            this.cbEditSortBy.Name = "cbEditSortBy";
            this.cbEditSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditSortBy.Properties.Buttons"))))});
            this.cbEditSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditSortBy.SelectedIndexChanged += new System.EventHandler(this.cbEditSortBy_SelectedIndexChanged);
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.panel2);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.dateEditTo);
            this.panel2.Controls.Add(this.dateEditFrom);
            this.panel2.Controls.Add(this.ucarapContraSelector1);
            this.panel2.Controls.Add(this.lblDocNo);
            this.panel2.Controls.Add(this.cbCancelledOption);
            this.panel2.Controls.Add(this.lblDate);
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
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // dateEditTo
            // 
            resources.ApplyResources(this.dateEditTo, "dateEditTo");
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // dateEditFrom
            // 
            resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // ucarapContraSelector1
            // 
            resources.ApplyResources(this.ucarapContraSelector1, "ucarapContraSelector1");
            this.ucarapContraSelector1.Name = "ucarapContraSelector1";
            // 
            // lblDocNo
            // 
            resources.ApplyResources(this.lblDocNo, "lblDocNo");
            this.lblDocNo.Name = "lblDocNo";
            // 
            // cbCancelledOption
            // 
            resources.ApplyResources(this.cbCancelledOption, "cbCancelledOption");
            this.cbCancelledOption.Name = "cbCancelledOption";
            this.cbCancelledOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledOption.Properties.Buttons"))))});
            this.cbCancelledOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbCancelledOption.SelectedIndexChanged += new System.EventHandler(this.cbCancelledOption_SelectedIndexChanged);
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.Name = "lblDate";
            // 
            // lblDebtor
            // 
            resources.ApplyResources(this.lblDebtor, "lblDebtor");
            this.lblDebtor.Name = "lblDebtor";
            // 
            // ucDebtorSelector1
            // 
            resources.ApplyResources(this.ucDebtorSelector1, "ucDebtorSelector1");
            this.ucDebtorSelector1.Name = "ucDebtorSelector1";
            // 
            // lblDebtorType
            // 
            resources.ApplyResources(this.lblDebtorType, "lblDebtorType");
            this.lblDebtorType.Name = "lblDebtorType";
            // 
            // ucDebtorTypeSelector1
            // 
            resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
            // 
            // lblSalesAgent
            // 
            resources.ApplyResources(this.lblSalesAgent, "lblSalesAgent");
            this.lblSalesAgent.Name = "lblSalesAgent";
            // 
            // ucSalesAgentSelector1
            // 
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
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
            // simpleButtonAdvanceSearch
            // 
            resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
            this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
            this.simpleButtonAdvanceSearch.Click += new System.EventHandler(this.simpleButtonAdvanceSearch_Click);
            // 
            // panelCenter
            // 
            this.panelCenter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCenter.Controls.Add(this.printButton1);
            this.panelCenter.Controls.Add(this.previewButton1);
            this.panelCenter.Controls.Add(this.sbtnToggleOptions);
            this.panelCenter.Controls.Add(this.simpleButtonCancel);
            this.panelCenter.Controls.Add(this.sbtnInquiry);
            resources.ApplyResources(this.panelCenter, "panelCenter");
            this.panelCenter.Name = "panelCenter";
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
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // bar1
            // 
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
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 13;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 14;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 10;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReportOptions, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barDesignReport
            // 
            resources.ApplyResources(this.barDesignReport, "barDesignReport");
            this.barDesignReport.Id = 11;
            this.barDesignReport.Name = "barDesignReport";
            // 
            // barReportOptions
            // 
            resources.ApplyResources(this.barReportOptions, "barReportOptions");
            this.barReportOptions.Id = 12;
            this.barReportOptions.MergeOrder = 1;
            this.barReportOptions.Name = "barReportOptions";
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 1";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem3
            // 
            resources.ApplyResources(this.barSubItem3, "barSubItem3");
            this.barSubItem3.Id = 2;
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 3;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar4});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem4,
            this.barBtnDesignDocumentStyleReport,
            this.barBtnDesignListingStyleReport});
            this.barManager1.MainMenu = this.bar4;
            this.barManager1.MaxItemId = 3;
            // 
            // bar4
            // 
            this.bar4.BarName = "Main menu";
            this.bar4.DockCol = 0;
            this.bar4.DockRow = 0;
            this.bar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4, true)});
            this.bar4.OptionsBar.MultiLine = true;
            this.bar4.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar4, "bar4");
            // 
            // barSubItem4
            // 
            resources.ApplyResources(this.barSubItem4, "barSubItem4");
            this.barSubItem4.Id = 0;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignDocumentStyleReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport)});
            this.barSubItem4.MergeOrder = 1;
            this.barSubItem4.Name = "barSubItem4";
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
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "A_R_and_A_P_Contra_Entry.htm#ar026";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormARAPContraPrintListing
            // 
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
            this.Name = "FormARAPContraPrintListing";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormARAPConraList_Closing);
            this.Load += new System.EventHandler(this.FormARAPContraPrintSearch_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormARAPContraPrintSearch_KeyDown);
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
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditReportType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailedGL)).EndInit();
            this.gbDetailedGL.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowControlAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowTransDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowDepartment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).EndInit();
            this.gbReportOption.ResumeLayout(false);
            this.gbReportOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.panelCenter)).EndInit();
            this.panelCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Designer Fields
        /// <summary>
        /// Container for components created with it, such as the bar manager. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private CYDETOR.TelroNex.FilterUI.UCARAPContraSelector ucarapContraSelector1;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
        /// <summary>
        /// Bound to the grid's ToBeUpdate field in the constructor. It holds the keep-result flag
        /// and provides CheckAll, which is called after every search.
        /// </summary>
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.Bar bar4;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignDocumentStyleReport;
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
        /// <summary>
        /// Its two items come from resources. Index 0 selects the document report and index 1 the
        /// listing report.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbEditReportType;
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
        private DevExpress.XtraGrid.Columns.GridColumn colAPKnockOffAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colAPUnappliedAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colARKnockoffAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colARUnappliedAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        /// <summary>
        /// Grid column bound to ToBeUpdate and shown with the check editor. It cannot be moved,
        /// resized or hidden through customisation, so the tick column always stays in place.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colCheck;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colJournalType;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRef;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPage1;
        private DevExpress.XtraTab.XtraTabPage tabPage2;
        private System.Windows.Forms.Label label17;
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
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorName;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorName;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colProjDesc;
        #endregion

    }
}
