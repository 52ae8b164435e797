/*
 * Lists AP debit notes that match a set of filters, lets the user tick rows, and previews or
 * prints a document-style or listing-style report for the ticked rows. The constructor loads the
 * per-user reporting criteria and binds the controls to it. Control events write back into that
 * one criteria object, which is saved on closing and again on dispose. Basic and advanced searches
 * refill one shared DataTable that carries a boolean ToBeUpdate column for the ticks, and preview
 * and print read the DocKey values of the ticked rows. Script hooks run after load and after each
 * search.
 */
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;


namespace CYDETOR.TelroNex.ARAP.APDN
{
    [SingleInstanceThreadForm]
    public class FormAPDNPrintListing : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Static, so every instance of the form shares one value; it is read only through the
        /// ColumnName property.
        /// </summary>
        public static string myColumnName;

        #region Construction
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// One table instance is kept for the form's lifetime: each search refills it, the grid is
        /// re-bound to it, and MasterDataTable and the script event args hand out this same object.
        /// </summary>
        private System.Data.DataTable myDataTable;
        private APDebitNoteReportCommand myCommand;
        /// <summary>
        /// Created lazily on the first advanced search and then kept, so reopening the advanced
        /// dialog starts from the previous advanced criteria.
        /// </summary>
        private APDebitNoteAdvanceCriteria myCriteria;
        /// <summary>
        /// Re-entrancy flag: BasicSearch returns at once while it is true, and AdvanceSearch also
        /// raises it while its query runs.
        /// </summary>
        private bool myInSearch = false;
        /// <summary>
        /// Loaded from the user setting file in LoadCriteria and written back by SaveCriteria; most
        /// option controls write straight into it from their change handlers.
        /// </summary>
        private APDebitNoteReportingCriteria myReportingCriteria;
        /// <summary>
        /// Set only by ReloadAllColumns and never cleared here, so once the layout asks for all
        /// columns every later inquiry also queries all columns.
        /// </summary>
        private bool myLoadAllColumns = false;
        /// <summary>
        /// Kept in a field so that Dispose can remove the same delegate instance that the Load
        /// handler registered.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// Tracks mouse-down on the grid so that a double-click drills down only when the left
        /// button was used.
        /// </summary>
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Script object whose OnFormInitialize and OnFormInquiry methods are run with event args
        /// that expose this form's panels, grid and command.
        /// </summary>
        private ScriptObject myScriptObject;

        private UserAuthentication myUserAuthentication;

        /// <summary>
        /// The call order matters: LoadCriteria must run before InitUserControls, because the
        /// selectors are given filter objects from myReportingCriteria, and the grid must be
        /// force-initialized before the search-result control, UDF setup and layout customization
        /// work on gridView1's columns.
        /// </summary>
        public FormAPDNPrintListing(CYDETOR.Data.DBSetting dbSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // The script object is created first so that it exists before the Load event runs
            // OnFormInitialize.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "APDNPrintListingReport");

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myCommand = APDebitNoteReportCommand.Create(dbSetting);
            // These document-type defaults are replaced when LoadCriteria selects report type
            // index 1, because that change runs cbEditReportType_SelectedIndexChanged, which
            // switches both buttons to the listing report.
            previewButton1.ReportType = "AP Debit Note Document";
            previewButton1.SetDBSetting(myDBSetting);
            printButton1.ReportType = "AP Debit Note Document";
            printButton1.SetDBSetting(myDBSetting);
            // Starts with no columns; the command's search fills the columns and AddNewColumn adds
            // the tick column when the result has none.
            myDataTable = new DataTable();
            this.LoadCriteria();
            // Forces the grid to create its view and columns now, before the form is shown, so
            // that the calls below find gridView1 ready.
            this.gridControl1.ForceInitialize();
            // Ties the search-result control to the grid's ToBeUpdate column, the same column that
            // CheckAll ticks and that preview and print read.
            this.ucSearchResult1.Initialize(this.gridView1, "ToBeUpdate");
            new UDFUtil(myDBSetting).SetupListingReportGrid(this.gridView1, "APDN");
            // ReloadAllColumns is passed as a callback, so a layout change requesting every column
            // re-runs the basic search with all columns.
            new CustomizeGridLayout(myDBSetting, this.Name, this.gridView1, this.ReloadAllColumns);
            this.InitUserControls();
            // Sets currency column visibility for the current multi-currency state;
            // SetModuleFeature calls it again at load and whenever the module settings change.
            this.InitializeSettings();
            this.InitFormControls();
            // Applies the design-menu visibility now, and the access-right listener below reruns
            // it whenever the user's rights change.
            this.RefreshDesignReport();
            myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
            myMouseDownHelper.Init(this.gridView1);
            this.myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(this.RefreshDesignReport), this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "A_P_Debit_Note_Entry.htm#ap017");
            CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(APDNString.OpenedPrintAPDNListingWindow, this.myUserAuthentication.LoginUserID), string.Empty);
        }

        /// <summary>
        /// Registers the format category of each amount, rate and date field with FormControlUtil,
        /// then adds grid group summaries: a count on DocNo and a sum for each amount field, all
        /// formatted with the same currency format string.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formControl = new FormControlUtil(this.myDBSetting);
            formControl.AddField("CurrencyRate", "CurrencyRate");
            formControl.AddField("DocDate", "Date");
            formControl.AddField("Total", "Currency");
            formControl.AddField("LocalTotal", "Currency");
            formControl.AddField("Tax", "Currency");
            formControl.AddField("LocalTax", "Currency");
            formControl.AddField("NetTotal", "Currency");
            formControl.AddField("LocalNetTotal", "Currency");
            formControl.AddField("PaymentAmt", "Currency");
            formControl.AddField("LocalPaymentAmt", "Currency");
            formControl.AddField("Outstanding", "Currency");
            // InitControls applies the field formats registered above to this form, so every
            // AddField call must come before it.
            formControl.InitControls(this);
            // One format string is fetched and shared by all sum summaries below, so they all show
            // the same number of decimals.
            string currencyFormat = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(this.myDBSetting).GetCurrencyFormatString(0);
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.Count, "{0}"));
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Total", null, Localizer.GetString(GridGroupSummaryItemStringId.SumWithFormat, currencyFormat));
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.LocalSumWithFormat, currencyFormat));
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Tax", null, Localizer.GetString(GridGroupSummaryItemStringId.TaxSumWithFormat, currencyFormat));
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalTax", null, Localizer.GetString(GridGroupSummaryItemStringId.LocalTaxSumWithFormat, currencyFormat));
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "NetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.NetTotalSumWithFormat, currencyFormat));
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalNetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.LocalNetTotalSumWithFormat, currencyFormat));
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "PaymentAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.PaymentAmtSumWithFormat, currencyFormat));
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalPaymentAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.LocalPaymentAmtSumWithFormat, currencyFormat));
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Outstanding", null, Localizer.GetString(GridGroupSummaryItemStringId.OutstandingSumWithFormat, currencyFormat));
        }
        /// <summary>
        /// Called from both the Closing handler and Dispose, so the criteria file is written on
        /// each of those paths.
        /// </summary>
        private void SaveCriteria()
        {
            PersistenceUtil.SaveUserSetting(myReportingCriteria, "APDebitNoteDocumentListingReport.setting");
        }
        /// <summary>
        /// Fills the combo items before any SelectedIndex is set, because the indices below refer
        /// to positions in these item lists. It then loads the saved criteria, or a new one when
        /// nothing is stored, and copies its values into the controls.
        /// </summary>
        private void LoadCriteria()
        {
            // Items come from the enum's localized strings, so the enum-to-index casts below take
            // item position n to be the enum value n.
            this.cbEditGroupBy.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(ListingGroupByOption)));
            this.cbEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            this.cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));
            // Month-to-date defaults: the first day of the current month to today. The criteria's
            // own dates replace both at the end of this method.
            this.dateEditFrom.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            this.dateEditTo.DateTime = DateTime.Now.Date;
            myReportingCriteria = (APDebitNoteReportingCriteria)PersistenceUtil.LoadUserSetting("APDebitNoteDocumentListingReport.setting");
            // A missing setting file gives null, in which case a fresh criteria object with its
            // own defaults is used.
            if (myReportingCriteria == null)
                myReportingCriteria = new APDebitNoteReportingCriteria();
            // myReportingCriteria is already assigned here, so each SelectedIndex change runs its
            // handler and writes the same value back into the criteria.
            cbEditGroupBy.SelectedIndex = (int)myReportingCriteria.GroupBy;
            cbEditSortBy.SelectedIndex = (int)myReportingCriteria.SortBy;
            ucSearchResult1.KeepSearchResult = myReportingCriteria.KeepSearchResult;
            cbCancelledOption.SelectedIndex = (int)myReportingCriteria.IsPrintCancelled;
            // The report type always opens on index 1 (listing), whatever ReportTypeOption was
            // saved, and the change handler updates the title and both report buttons.
            cbEditReportType.SelectedIndex = 1;
            chkEditShowCriteria.Checked = myReportingCriteria.IsShowCriteria;
            chkEditShowTransDesc.Checked = myReportingCriteria.IsShowTransactionDescription;
            chkEditShowProject.Checked = myReportingCriteria.IsShowProject;
            chkEditShowDepartment.Checked = myReportingCriteria.IsShowDepartment;
            chkEditShowControlAccount.Checked = myReportingCriteria.ShowControlAccount;
            // These override the month-to-date defaults set above.
            dateEditFrom.DateTime = myReportingCriteria.FromDate;
            dateEditTo.DateTime = myReportingCriteria.ToDate;
        }
        /// <summary>
        /// Gives each filter selector the matching filter object of the loaded criteria. It must
        /// run after LoadCriteria, which creates or loads that object.
        /// </summary>
        private void InitUserControls()
        {
            ucCurrencySelector1.Initialize(myDBSetting, myReportingCriteria.CurrencyFilter);
            ucCreditorSelector1.Initialize(myDBSetting, myReportingCriteria.CreditorFilter);
            ucPurchaseAgentSelector1.Initialize(myDBSetting, myReportingCriteria.AgentFilter);
            ucapdnSelector1.Initialize(myDBSetting, myReportingCriteria.DocumentFilter);
            ucAreaSelector1.Initialize(myDBSetting, myReportingCriteria.AreaFilter);
            ucCreditorTypeSelector1.Initialize(myDBSetting, myReportingCriteria.CreditorTypeFilter);
        }
        /// <summary>
        /// With multi-currency on, currency code, rate and local net total are shown at visible
        /// positions 8, 9 and 10, and the other local columns stay hidden but can be added from the
        /// customization form. With it off, all six are hidden and removed from that form.
        /// </summary>
        private void InitializeSettings()
        {
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                colCurrencyCode.VisibleIndex = 8;
                colCurrencyRate.VisibleIndex = 9;
                colLocalNetTotal.VisibleIndex = 10;
                // A VisibleIndex of -1 hides a column without removing it from the grid.
                colLocalTax.VisibleIndex = -1;
                colLocalTotal.VisibleIndex = -1;
                colLocalPaymentAmt.VisibleIndex = -1;

                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
                colCurrencyRate.OptionsColumn.ShowInCustomizationForm = true;
                colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = true;
                colLocalTax.OptionsColumn.ShowInCustomizationForm = true;
                colLocalTotal.OptionsColumn.ShowInCustomizationForm = true;
                colLocalPaymentAmt.OptionsColumn.ShowInCustomizationForm = true;
            }
            else
            {
                colCurrencyCode.VisibleIndex = -1;
                colCurrencyRate.VisibleIndex = -1;
                colLocalNetTotal.VisibleIndex = -1;
                colLocalTax.VisibleIndex = -1;
                colLocalTotal.VisibleIndex = -1;
                colLocalPaymentAmt.VisibleIndex = -1;

                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
                colCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;
                colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = false;
                colLocalTax.OptionsColumn.ShowInCustomizationForm = false;
                colLocalTotal.OptionsColumn.ShowInCustomizationForm = false;
                colLocalPaymentAmt.OptionsColumn.ShowInCustomizationForm = false;
            }
        }
        /// <summary>
        /// Adds the nullable boolean ToBeUpdate column that colCheck edits; its default of false
        /// means rows start unticked until CheckAll or a multi-row selection ticks them.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn column = new DataColumn();
            column.DataType = typeof(System.Boolean);
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myDataTable.Columns.Add(column);
        }

        /// <summary>
        /// Refills myDataTable from myReportingCriteria. It commits pending grid edits, detaches
        /// the grid, runs the command, adds the tick column if missing, and re-binds. isSearchAll
        /// chooses whether every grid column or only the needed ones is requested.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            // Guards against re-entry while a basic or advanced search is running.
            if (myInSearch)
                return;

            myInSearch = true;

            // Commits pending cell edits, such as a tick, into the table before the grid is
            // detached and the table refilled.
            GridViewUtils.UpdateData(this.gridView1);

            // Detaching the grid while the command rewrites the table keeps the grid from reacting
            // to every row change.
            this.gridControl1.DataSource = null;

            FormInquiryEventArgs formEvent;

            try
            {
                gridControl1.MainView.UpdateCurrentRow();
                // Copies the control's keep-result setting into the criteria so that the command
                // receives the current choice.
                this.myReportingCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
                string columnNames = CommonFunction.BuildSQLColumns(isSearchAll, gridView1.Columns.View);
                // Fills myDataTable in place, using the column list built from the grid and the
                // name of the tick column.
                myCommand.DocumentListingBasicSearch(this.myReportingCriteria, columnNames, myDataTable, "ToBeUpdate");

                // The tick column is added only when the result lacks it, so a table that already
                // has it is left unchanged.
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    this.AddNewColumn();

                this.gridControl1.DataSource = myDataTable;
            }
            finally
            {
                // Clears the flag even when the command throws; the exception still propagates, so
                // the script hook below is skipped in that case.
                myInSearch = false;
            }

            // The script receives the filled table itself, so any change it makes shows up in the
            // grid and in later printing.
            formEvent = new FormInquiryEventArgs(this.panelTop, this.panelCenter, this.tabControl1, this.gridControl1, this, myDataTable, myCommand);
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { formEvent.GetType() }, new object[] { formEvent });
        }

        /// <summary>
        /// Opens the advanced search dialog on myCriteria. After OK it shows the criteria text,
        /// runs the advanced query into myDataTable and ticks every row. An AppException is shown
        /// as a message, and the script hook runs afterwards in either case.
        /// </summary>
        private void AdvanceSearch()
        {
            if (myCriteria == null)
            {
                myCriteria = new APDebitNoteAdvanceCriteria(myDBSetting);
            }

            // The dialog opens with the keep-result choice of the search-result control, and after
            // OK the possibly edited value is copied back to the control.
            myCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;

            using (FormAdvancedSearch form = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // Unlike BasicSearch, the tick column is ensured before the query runs.
                    if (this.myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                        this.AddNewColumn();

                    this.memoEdit_Criteria.Lines = myCriteria.BuildReadableTextArray();
                    this.ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    Cursor oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    // Raised so that a BasicSearch triggered while the query runs returns at once;
                    // the finally block clears it again.
                    myInSearch = true;
                    this.gridControl1.DataSource = null;

                    try
                    {
                        this.myCommand.AdvanceSearch(myCriteria, 
                            CommonFunction.BuildSQLColumns(false, gridView1.Columns.View), this.myDataTable, "ToBeUpdate");

                        this.gridControl1.DataSource = this.myDataTable;
                        // Every row found is ticked, so preview or print right after a search
                        // covers all of them.
                        this.ucSearchResult1.CheckAll();
                    }
                    catch (CYDETOR.Application.AppException ex)
                    {
                        // Only AppException is caught here; any other exception propagates and
                        // skips the script hook below.
                        CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                    }
                    finally
                    {
                        myInSearch = false;
                        Cursor.Current = oldCursor;
                    }

                    FormInquiryEventArgs formEvent = new FormInquiryEventArgs(this.panelTop, this.panelCenter, this.tabControl1, this.gridControl1, this, myDataTable, myCommand);
                    myScriptObject.RunMethod("OnFormInquiry", new Type[] { formEvent.GetType() }, new object[] { formEvent });
                }
            }
        }

        /// <summary>
        /// Joins the DocNo of every ticked row into a quoted, comma-separated list, doubling single
        /// quotes inside each value. For rows A1 and O'B the result is 'A1', 'O''B'. With no ticked
        /// row it shows a message, sets DialogResult to None and returns null.
        /// </summary>
        private string GenerateDocNosToString()
        {
            // Commits a pending tick from the grid so that the Select below sees it.
            GridViewUtils.UpdateData(this.gridView1);
            DataRow[] rows = myDataTable.Select("ToBeUpdate = True");

            if (rows.Length == 0)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_APInvoiceRecordNotSelected));
                this.DialogResult = DialogResult.None;
                return null;
            }

            string docNos = "";
            foreach (DataRow row in rows)
            {
                if (docNos.Length != 0)
                    docNos += ", ";

                docNos += "'" + row["DocNo"].ToString().Replace("'", "''") + "'";
            }
            
            return docNos;
        }

        /// <summary>
        /// Callback from CustomizeGridLayout. It sets the flag, so later inquiries also query all
        /// columns, and searches again right away with all columns.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            this.myLoadAllColumns = true;
            this.BasicSearch(true);
        }

        /// <summary>
        /// Maps the selected item back to the enum by comparing localized text, not by index, so
        /// the mapping stays right when SetModuleFeature removes or re-inserts the Currency item
        /// and shifts the positions. Text that matches no option leaves GroupBy unchanged.
        /// </summary>
        private void cbEditGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
            {
                if (this.cbEditGroupBy.SelectedItem.ToString() == CYDETOR.Localization.Localizer.GetString(ListingGroupByOption.None))
                    this.myReportingCriteria.GroupBy = ListingGroupByOption.None;
                else if (this.cbEditGroupBy.SelectedItem.ToString() == CYDETOR.Localization.Localizer.GetString(ListingGroupByOption.CreditorCode))
                    this.myReportingCriteria.GroupBy = ListingGroupByOption.CreditorCode;
                else if (this.cbEditGroupBy.SelectedItem.ToString() == CYDETOR.Localization.Localizer.GetString(ListingGroupByOption.CreditorType))
                    this.myReportingCriteria.GroupBy = ListingGroupByOption.CreditorType;
                else if (this.cbEditGroupBy.SelectedItem.ToString() == CYDETOR.Localization.Localizer.GetString(ListingGroupByOption.Agent))
                    this.myReportingCriteria.GroupBy = ListingGroupByOption.Agent;
                else if (this.cbEditGroupBy.SelectedItem.ToString() == CYDETOR.Localization.Localizer.GetString(ListingGroupByOption.Currency))
                    this.myReportingCriteria.GroupBy = ListingGroupByOption.Currency;
                else if (this.cbEditGroupBy.SelectedItem.ToString() == CYDETOR.Localization.Localizer.GetString(ListingGroupByOption.Area))
                    this.myReportingCriteria.GroupBy = ListingGroupByOption.Area;
                else if (this.cbEditGroupBy.SelectedItem.ToString() == CYDETOR.Localization.Localizer.GetString(ListingGroupByOption.Date))
                    this.myReportingCriteria.GroupBy = ListingGroupByOption.Date;
                else if (this.cbEditGroupBy.SelectedItem.ToString() == CYDETOR.Localization.Localizer.GetString(ListingGroupByOption.Month))
                    this.myReportingCriteria.GroupBy = ListingGroupByOption.Month;
                else if (this.cbEditGroupBy.SelectedItem.ToString() == CYDETOR.Localization.Localizer.GetString(ListingGroupByOption.Year))
                    this.myReportingCriteria.GroupBy = ListingGroupByOption.Year;
            }
        }
        /// <summary>
        /// Stores the index as the sort option and applies the sort to the grid at once when an
        /// item is showing.
        /// </summary>
        private void cbEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria == null) return;

            if ((int)this.myReportingCriteria.SortBy != this.cbEditSortBy.SelectedIndex)
                this.myReportingCriteria.SortBy = (ListingSortByOption)this.cbEditSortBy.SelectedIndex;

            // An empty text means no item is selected, and SortByOption is then skipped.
            if (cbEditSortBy.Text != "")
                this.SortByOption();
        }
        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Shows or hides the whole options panel and sets the button caption to the action it will
        /// perform next.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            this.panelTop.Visible = !panelTop.Visible;

            if (panelTop.Visible)
                this.sbtnToggleOptions.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_HideOptions);
            else
                this.sbtnToggleOptions.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_ShowOptions);
        }

        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            AdvanceSearch();
        }

        /// <summary>
        /// Copies the dates into the criteria, turns DBNull editor values into null, and rejects a
        /// From date later than a To date. It then searches, sorts, ticks all rows, shows the
        /// readable criteria and logs the inquiry.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            this.myReportingCriteria.FromDate = this.dateEditFrom.DateTime;
            this.myReportingCriteria.ToDate = this.dateEditTo.DateTime;
            if (this.dateEditFrom.EditValue == DBNull.Value) this.dateEditFrom.EditValue = null;
            if (this.dateEditTo.EditValue == DBNull.Value) this.dateEditTo.EditValue = null;
            // The range check runs only when To has a value; with To empty, any From date is
            // accepted.
            if (this.dateEditTo.EditValue != null && this.dateEditFrom.DateTime > this.dateEditTo.DateTime)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DataRangeIncorrectly_FromDateIsLargerThanToDate));
                this.dateEditFrom.Focus();
                return;
            }
            // Uses all columns only after ReloadAllColumns has set the flag; otherwise only the
            // needed columns are queried.
            this.BasicSearch(this.myLoadAllColumns);
            if (this.cbEditSortBy.Text != "")
                this.SortByOption();
            // Ticks every row found, so printing right after an inquiry covers the whole result.
            this.ucSearchResult1.CheckAll();
            memoEdit_Criteria.Lines = myReportingCriteria.ReadableTextArray;
            // The toggle is enabled only once the grid is bound to a result.
            sbtnToggleOptions.Enabled = this.gridControl1.DataSource != null;
            gridControl1.Focus();
            // The readable criteria text shown in the memo is logged together with the inquiry.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(APDNString.InquiredPrintAPDNListing, this.myUserAuthentication.LoginUserID), this.memoEdit_Criteria.Text);
        }

        /// <summary>
        /// The option's position in the combo is stored directly as the enum value, matching the
        /// order of the items added in LoadCriteria.
        /// </summary>
        private void cbCancelledOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
            {
                this.myReportingCriteria.IsPrintCancelled = (CancelledDocumentOption)this.cbCancelledOption.SelectedIndex;
            }
        }
        /// <summary>
        /// Function-key shortcuts: F9 inquiry, F8 preview, F7 print and F6 toggle options. Each
        /// acts only when its button is enabled, and they work because the designer sets KeyPreview
        /// to true.
        /// </summary>
        private void FormAPDNPrintSearch_KeyDown(object sender, KeyEventArgs e)
        {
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
        /// <summary>
        /// Persists the criteria when the form closes; Dispose saves once more.
        /// </summary>
        private void FormAPDebitNoteList_Closing(object sender, CancelEventArgs e)
        {
            this.SaveCriteria();
        }
        private void chkEditShowCriteria_CheckedChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
            {
                this.myReportingCriteria.IsShowCriteria = chkEditShowCriteria.Checked;
            }
        }

        #endregion

        #region MyProperties
        /// <summary>
        /// Returns the same table the grid is bound to, not a copy, so callers see the current
        /// ticks.
        /// </summary>
        public DataTable MasterDataTable
        {
            get { return myDataTable; }
        }

        /// <summary>
        /// Each read rebuilds the list and may show the no-selection message and return null.
        /// </summary>
        public string SelectedDocNosInString
        {
            get { return this.GenerateDocNosToString(); }
        }

        /// <summary>
        /// Comma-joined DocKey values of the ticked rows, as collected by GetDocKeyList. It is the
        /// empty string when nothing is ticked, and preview and print test for that.
        /// </summary>
        public string SelectedDocKeysInString
        {
            get { return ArrayToString(new ArrayList(CYDETOR.TelroNex.Common.CommonFunction.GetDocKeyList("ToBeUpdate", myDataTable))); }
        }

        /// <summary>
        /// Joins the items with ", " and no trailing separator. For 5, 12 and 30 the result is "5,
        /// 12, 30", and an empty list gives "".
        /// </summary>
        public static string ArrayToString(ArrayList list)
        {
            StringBuilder result = new StringBuilder();

            for (int i = 0; i < list.Count; i++)
            {
                result.Append(list[i]);

                if (i != list.Count - 1)
                    result.Append(", ");
            }

            return result.ToString();
        }

        public string ColumnName
        {
            get { return myColumnName; }
        }

        /// <summary>
        /// Preview and print pass this criteria object to the command when building the report data
        /// source.
        /// </summary>
        public APDebitNoteReportingCriteria APDebitNoteReportingCriteria
        {
            get { return this.myReportingCriteria; }
        }
        #endregion

        /// <summary>
        /// Writes into the criteria; when LoadCriteria sets Checked, the criteria is already
        /// assigned.
        /// </summary>
        private void chkEditShowTransDesc_CheckedChanged(object sender, EventArgs e)
        {
            this.myReportingCriteria.IsShowTransactionDescription = this.chkEditShowTransDesc.Checked;
        }

        private void chkEditShowProject_CheckedChanged(object sender, EventArgs e)
        {
            this.myReportingCriteria.IsShowProject = this.chkEditShowProject.Checked;
        }

        private void chkEditShowDepartment_CheckedChanged(object sender, EventArgs e)
        {
            this.myReportingCriteria.IsShowDepartment = this.chkEditShowDepartment.Checked;
        }

        /// <summary>
        /// Applies the module layout first, then subscribes so later module changes re-apply it,
        /// and finally lets the script customize the form through OnFormInitialize.
        /// </summary>
        private void FormAPDNPrintSearch_Load(object sender, EventArgs e)
        {
            this.SetModuleFeature();
            myModuleDelegate = new ModuleControllerListenerDelegate(this.InvokeModuleFeature);
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
            FormInitializeEventArgs formEvent = new FormInitializeEventArgs(panelTop, panelCenter, tabControl1,
                gridControl1, this, myCommand);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { formEvent.GetType() }, new object[] { formEvent });
        }

        /// <summary>
        /// Stores the chosen index, puts the report type text in the title, and points both report
        /// buttons at the document report for index 0 or the listing report for any other index.
        /// </summary>
        private void cbEditReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria == null)
                return;

            this.myReportingCriteria.ReportTypeOption = this.cbEditReportType.SelectedIndex;

            this.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_PrintAPDebitNote, this.cbEditReportType.Text);

            if (this.cbEditReportType.SelectedIndex == 0)
            {
                this.previewButton1.ReportType = "AP Debit Note Document";
                this.previewButton1.SetDBSetting(myDBSetting);
                this.printButton1.ReportType = "AP Debit Note Document";
                this.printButton1.SetDBSetting(myDBSetting);
            }
            else
            {
                this.previewButton1.ReportType = "AP Debit Note Listing";
                this.previewButton1.SetDBSetting(myDBSetting);
                this.printButton1.ReportType = "AP Debit Note Listing";
                this.printButton1.SetDBSetting(myDBSetting);
            }
        }
        /// <summary>
        /// When more than one row is selected, ticks each selected data row. A single selection
        /// leaves the ticks alone, and deselecting never unticks a row.
        /// </summary>
        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            GridView gridView1 = (GridView)sender;

            int[] selectedRows = gridView1.GetSelectedRows();

            // Zero or one selected row returns early, so a plain click on one row does not tick
            // it.
            if (selectedRows == null || selectedRows.Length <= 1) return;

            for (int iLoop = 0; iLoop < selectedRows.Length; iLoop++)
            {
                DataRow dataRow = gridView1.GetDataRow(selectedRows[iLoop]);
                // Group rows have no data row and are skipped.
                if (dataRow != null)
                    dataRow["ToBeUpdate"] = true;
            }
        }
        /// <summary>
        /// Checks the preview right for the chosen report type, runs an inquiry when nothing has
        /// been searched yet, and stops with a message when no row is ticked. It then previews the
        /// document or listing report built from the ticked DocKeys.
        /// </summary>
        private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (this.cbEditReportType.SelectedIndex == 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AP_DN_DOC_REPORT_PREVIEW", this))
                {
                    return;
                }
            }
            else if (!myUserAuthentication.AccessRight.IsAccessible("AP_DN_LISTING_REPORT_PREVIEW", this))
            {
                return;
            }

            // Clicking Inquiry here searches and ticks every row, so previewing before any search
            // covers the whole result.
            if (this.gridControl1.DataSource == null)
                sbtnInquiry.PerformClick();

            string docKeys = this.SelectedDocKeysInString;
            if (docKeys == "")
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_NoRecordSelected));
                // Resets the form's dialog result so that the message does not end the form as a
                // dialog.
                this.DialogResult = DialogResult.None;
                return;
            }

            // A fresh command instance supplies the ReportOption passed to the report tool, while
            // the data source comes from myCommand.
            APDebitNoteReportCommand masterCmd = APDebitNoteReportCommand.Create(myDBSetting);

            if (this.cbEditReportType.SelectedIndex == 0) //Document
            {
                // The same right is checked again before the report is built.
                if (!myUserAuthentication.AccessRight.IsAccessible("AP_DN_DOC_REPORT_PREVIEW", this))
                {
                    return;
                }
                // Carries the report title, the names of the print and export rights, and the
                // readable criteria text.
                ReportInfo reportInfo = new ReportInfo(CYDETOR.Localization.Localizer.GetString(APDNString.BatchPrintAPDN)
                    , "AP_DN_DOC_REPORT_PRINT", "AP_DN_DOC_REPORT_EXPORT", this.myReportingCriteria.ReadableText);
                ReportTool.PreviewReport("AP Debit Note Document", myCommand.GetReportDataSource(docKeys, APDebitNoteReportingCriteria),
                    myDBSetting, e.DefaultReport, false, masterCmd.ReportOption, reportInfo);
            }
            else
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AP_DN_LISTING_REPORT_PREVIEW", this))
                {
                    return;
                }
                ReportInfo reportInfo = new ReportInfo(CYDETOR.Localization.Localizer.GetString(APDNString.PrintAPDNListing),
                    "AP_DN_LISTING_REPORT_PRINT", "AP_DN_LISTING_REPORT_EXPORT", this.myReportingCriteria.ReadableText);
                ReportTool.PreviewReport("AP Debit Note Listing", myCommand.GetDocumentListingReportDataSource(docKeys,
                    APDebitNoteReportingCriteria), myDBSetting, e.DefaultReport, false, masterCmd.ReportOption, reportInfo);
            }
        }

        /// <summary>
        /// Same flow as preview, but it prints and checks print rights. Index 0 prints the document
        /// report and index 1 the listing. For any other index neither right is checked and no
        /// branch prints.
        /// </summary>
        private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (this.cbEditReportType.SelectedIndex == 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AP_DN_DOC_REPORT_PRINT", this))
                {
                    return;
                }
            }
            else if (this.cbEditReportType.SelectedIndex == 1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AP_DN_LISTING_REPORT_PRINT", this))
                {
                    return;
                }
            }

            if (this.gridControl1.DataSource == null)
                sbtnInquiry.PerformClick();

            string docKeys = this.SelectedDocKeysInString;
            if (docKeys == "")
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_NoRecordSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            APDebitNoteReportCommand masterCmd = APDebitNoteReportCommand.Create(myDBSetting);

            if (this.cbEditReportType.SelectedIndex == 0) //Document
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AP_DN_DOC_REPORT_PRINT", this))
                {
                    return;
                }
                ReportInfo reportInfo = new ReportInfo(CYDETOR.Localization.Localizer.GetString(APDNString.BatchPrintAPDN)
                    , "AP_DN_DOC_REPORT_PRINT", "AP_DN_DOC_REPORT_EXPORT", this.myReportingCriteria.ReadableText);
                ReportTool.PrintReport("AP Debit Note Document", myCommand.GetReportDataSource(docKeys, APDebitNoteReportingCriteria),
                    myDBSetting, e.DefaultReport, masterCmd.ReportOption, reportInfo);
            }
            else if (this.cbEditReportType.SelectedIndex == 1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AP_DN_LISTING_REPORT_PRINT", this))
                {
                    return;
                }
                ReportInfo reportInfo = new ReportInfo(CYDETOR.Localization.Localizer.GetString(APDNString.PrintAPDNListing),
                    "AP_DN_LISTING_REPORT_PRINT", "AP_DN_LISTING_REPORT_EXPORT", this.myReportingCriteria.ReadableText);
                ReportTool.PrintReport("AP Debit Note Listing", myCommand.GetDocumentListingReportDataSource(docKeys,
                    APDebitNoteReportingCriteria), myDBSetting, e.DefaultReport, masterCmd.ReportOption, reportInfo);
            }
        }

        /// <summary>
        /// Display formatting for the Cancelled column: "T" shows as "Cancelled", any other value
        /// as blank, and null is left as is.
        /// </summary>
        private void repositoryItemTextEdit_Cancelled_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null) return;

            if (e.Value.ToString() == "T")
                e.Value = "Cancelled";
            else e.Value = "";
        }

        #region Module Control
        /// <summary>
        /// Re-applies column visibility, then shows or hides the currency filter and moves the
        /// controls below it. Positions are scaled by AutoScaleDimensions over 96: with a height of
        /// 120, the y value 114 becomes 1.25 × 114 = 142.5, which Math.Round rounds to even, giving
        /// 142.
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController module = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            this.InitializeSettings();

            int controlX = 0;
            int controlY = 0;

            // Without multi-currency the currency row is hidden, Area, Cancelled and Advanced
            // Search move up by 22 units, the filter box shrinks from 202 to 184, and Currency is
            // removed from the group-by list.
            if (!module.MultiCurrency.Enable)
            {
                this.lblCurrency.Visible = false;
                this.ucCurrencySelector1.Visible = false;

                controlX = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96f * 4));
                controlY = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96f * 114));
                this.lblArea.Location = new System.Drawing.Point(controlX, controlY);

                controlX = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96f * 128));
                controlY = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96f * 112));
                this.ucAreaSelector1.Location = new System.Drawing.Point(controlX, controlY);

                controlX = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96f * 4));
                controlY = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96f * 136));
                this.lblCancelled.Location = new System.Drawing.Point(controlX, controlY);

                controlX = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96f * 128));
                controlY = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96f * 134));
                this.cbCancelledOption.Location = new System.Drawing.Point(controlX, controlY);

                controlX = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96f * 378));
                controlY = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96f * 136));
                this.simpleButtonAdvanceSearch.Location = new System.Drawing.Point(controlX, controlY);

                controlX = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96f * 270));
                controlY = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96f * 100));
                this.gbDetailedGL.Size = new System.Drawing.Size(controlX, controlY);

                controlX = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96f * 270));
                controlY = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96f * 90));
                this.gbReportOption.Size = new System.Drawing.Size(controlX, controlY);

                controlX = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96f * 510));
                controlY = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96f * 184));
                this.gbFilter.Size = new System.Drawing.Size(controlX, controlY);

                // The Contains check makes removal happen once, however many times module changes
                // call this method.
                if (this.cbEditGroupBy.Properties.Items.Contains(CYDETOR.Localization.Localizer.GetString(ListingGroupByOption.Currency)))
                {
                    this.cbEditGroupBy.Properties.Items.BeginUpdate();
                    this.cbEditGroupBy.Properties.Items.Remove(CYDETOR.Localization.Localizer.GetString(ListingGroupByOption.Currency));
                    this.cbEditGroupBy.Properties.Items.EndUpdate();
                }
            }
            else
            {
                this.lblCurrency.Visible = true;
                this.ucCurrencySelector1.Visible = true;

                controlX = CYDETOR.Data.Convert.ToInt32(Math.Round((base.AutoScaleDimensions.Width / 96f * 4)));
                controlY = CYDETOR.Data.Convert.ToInt32(Math.Round((base.AutoScaleDimensions.Height / 96f * 136)));
                this.lblArea.Location = new System.Drawing.Point(controlX, controlY);

                controlX = CYDETOR.Data.Convert.ToInt32(Math.Round((base.AutoScaleDimensions.Width / 96f * 128)));
                controlY = CYDETOR.Data.Convert.ToInt32(Math.Round((base.AutoScaleDimensions.Height / 96f * 134)));
                this.ucAreaSelector1.Location = new System.Drawing.Point(controlX, controlY);

                controlX = CYDETOR.Data.Convert.ToInt32(Math.Round((base.AutoScaleDimensions.Width / 96f * 4)));
                controlY = CYDETOR.Data.Convert.ToInt32(Math.Round((base.AutoScaleDimensions.Height / 96f * 158)));
                this.lblCancelled.Location = new System.Drawing.Point(controlX, controlY);


                controlX = CYDETOR.Data.Convert.ToInt32(Math.Round((base.AutoScaleDimensions.Width / 96f * 128)));
                controlY = CYDETOR.Data.Convert.ToInt32(Math.Round((base.AutoScaleDimensions.Height / 96f * 156)));
                this.cbCancelledOption.Location = new System.Drawing.Point(controlX, controlY);

                controlX = CYDETOR.Data.Convert.ToInt32(Math.Round((base.AutoScaleDimensions.Width / 96f * 378)));
                controlY = CYDETOR.Data.Convert.ToInt32(Math.Round((base.AutoScaleDimensions.Height / 96f * 156)));
                this.simpleButtonAdvanceSearch.Location = new System.Drawing.Point(controlX, controlY);

                controlX = CYDETOR.Data.Convert.ToInt32(Math.Round((base.AutoScaleDimensions.Width / 96f * 270)));
                controlY = CYDETOR.Data.Convert.ToInt32(Math.Round((base.AutoScaleDimensions.Height / 96f * 100)));
                this.gbDetailedGL.Size = new System.Drawing.Size(controlX, controlY);

                controlX = CYDETOR.Data.Convert.ToInt32(Math.Round((base.AutoScaleDimensions.Width / 96f * 270)));
                controlY = CYDETOR.Data.Convert.ToInt32(Math.Round((base.AutoScaleDimensions.Height / 96f * 90)));
                this.gbReportOption.Size = new System.Drawing.Size(controlX, controlY);

                controlX = CYDETOR.Data.Convert.ToInt32(Math.Round((base.AutoScaleDimensions.Width / 96f * 510)));
                controlY = CYDETOR.Data.Convert.ToInt32(Math.Round((base.AutoScaleDimensions.Height / 96f * 202)));

                this.gbFilter.Size = new System.Drawing.Size(controlX, controlY);

                // Re-inserts Currency at position 4 only when it is missing, so repeated calls add
                // it once.
                if (!this.cbEditGroupBy.Properties.Items.Contains(CYDETOR.Localization.Localizer.GetString(ListingGroupByOption.Currency)))
                {
                    this.cbEditGroupBy.Properties.Items.BeginUpdate();
                    this.cbEditGroupBy.Properties.Items.Insert(4, CYDETOR.Localization.Localizer.GetString(ListingGroupByOption.Currency));
                    this.cbEditGroupBy.Properties.Items.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Module-change listener that queues SetModuleFeature on the form's thread instead of
        /// running it inside the listener call.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }

        private void chkEditShowControlAccount_CheckedChanged(object sender, EventArgs e)
        {
            this.myReportingCriteria.ShowControlAccount = this.chkEditShowControlAccount.Checked;
        }
        #endregion
        private void barBtnDesignDocumentStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReportTool.DesignReport("AP Debit Note Document", myDBSetting);
        }

        private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReportTool.DesignReport("AP Debit Note Listing", myDBSetting);
        }
        /// <summary>
        /// Shows both design-report menu items only when the user holds the TOOLS_RPT_SHOW right.
        /// It runs at construction and again from the access-right listener.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            bool isAccessToolsRPT = this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignDocumentStyleReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(isAccessToolsRPT);
            this.barBtnDesignListingStyleReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(isAccessToolsRPT);
        }

        /// <summary>
        /// Sort index 0 sorts by DocNo ascending and index 1 by DocDate ascending, and the other
        /// column's sort is cleared. Any other index clears both sorts.
        /// </summary>
        private void SortByOption()
        {
            ListingSortByOption sortByValue = (ListingSortByOption)cbEditSortBy.SelectedIndex;
            string[] docColumns = new string[] { "DocNo", "DocDate" };
            for (int i = 0; i < docColumns.Length; i++)
            {
                string fieldName = docColumns[i];
                gridView1.Columns[fieldName].SortOrder = i == (int)sortByValue ? ColumnSortOrder.Ascending : ColumnSortOrder.None;
            }
        }

        /// <summary>
        /// Opens the document of the focused grid row by its DocKey, always with the fixed type
        /// code "PD". A focused group row has no data row, and nothing opens.
        /// </summary>
        private void GoToDocument()
        {
            GridView focusedView = (GridView)this.gridControl1.FocusedView;
            DataRow docRow = focusedView.GetDataRow(focusedView.FocusedRowHandle);
            if (docRow != null)
            {
                string documentType = "PD";
                Int64 docKey = CYDETOR.Data.Convert.ToInt64(docRow["DocKey"]);
                DocumentDispatcher.Open(myDBSetting, documentType, docKey);
            }
        }
        /// <summary>
        /// Drills down only for a left-button double-click on a data row, and only when the user
        /// has the SYS_BHV_DRILLDOWN right.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown) return;

            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    this.GoToDocument();
                }
            }
        }
        private void gridView1_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CommonAccounting.CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting, true);
        }

        #region IDisposable Members

        /// <summary>
        /// Saves the criteria and unsubscribes the module listener before the usual component
        /// disposal, so that a later module change no longer reaches this form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.SaveCriteria();
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region event

        /// <summary>
        /// Base payload for the script hooks. It exposes the criteria panel, the button panel, the
        /// tab control, the grid, the form and the report command so that a script can change them.
        /// </summary>
        public class FormEventArgs
        {
            private DevExpress.XtraEditors.PanelControl myPanelCriteria;
            private DevExpress.XtraEditors.PanelControl myPanelButtons;
            private DevExpress.XtraTab.XtraTabControl myTabControl;
            private DevExpress.XtraGrid.GridControl myGridControl;
            private FormAPDNPrintListing myForm;
            private APDebitNoteReportCommand myCommand;

            public FormEventArgs(DevExpress.XtraEditors.PanelControl pnlCriteria, DevExpress.XtraEditors.PanelControl pnlButtons,
                DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControl,
                FormAPDNPrintListing form, APDebitNoteReportCommand cmd)
            {
                this.myPanelCriteria = pnlCriteria;
                this.myPanelButtons = pnlButtons;
                this.myTabControl = tabControl;
                this.myGridControl = gridControl;
                this.myForm = form;
                this.myCommand = cmd;
            }

            public APDebitNoteReportCommand Command
            {
                get { return myCommand; }
            }

            public DevExpress.XtraEditors.PanelControl PanelCriteria
            {
                get { return myPanelCriteria; }
            }

            public DevExpress.XtraEditors.PanelControl PanelButtons
            {
                get { return myPanelButtons; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myTabControl; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myGridControl; }
            }

            public FormAPDNPrintListing Form
            {
                get { return myForm; }
            }
        }

        /// <summary>
        /// Passed to OnFormInitialize from the Load handler, before any search.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(DevExpress.XtraEditors.PanelControl pnlCriteria, DevExpress.XtraEditors.PanelControl pnlButtons,
                DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControl,
                FormAPDNPrintListing form, APDebitNoteReportCommand cmd)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
            }
        }

        /// <summary>
        /// Passed to OnFormInquiry after a search and adds the result table, which is the form's
        /// own myDataTable.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            private System.Data.DataTable myResultTable;

            public FormInquiryEventArgs(DevExpress.XtraEditors.PanelControl pnlCriteria, DevExpress.XtraEditors.PanelControl pnlButtons,
                DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControl,
                FormAPDNPrintListing form, System.Data.DataTable resultTable, APDebitNoteReportCommand cmd)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
                this.myResultTable = resultTable;
            }

            public System.Data.DataTable ResultTable
            {
                get { return myResultTable; }
            }
        }
        #endregion

        #region Designer
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraGrid.Columns.GridColumn colAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        /// <summary>
        /// Bound to the ToBeUpdate field and the only grid column left editable, so ticking rows
        /// here decides what preview and print include.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colCheck;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colDNType;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn colIsJournal;
        private DevExpress.XtraGrid.Columns.GridColumn colJournalType;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colRef;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierDNNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate2;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private CYDETOR.TelroNex.FilterUI.UCAPDNSelector ucapdnSelector1;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector ucCreditorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector1;
        /// <summary>
        /// Bound to the grid and the ToBeUpdate column in the constructor; its KeepSearchResult
        /// value flows into both kinds of search criteria.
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
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_IsJournal;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_Cancelled;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPage1;
        private DevExpress.XtraTab.XtraTabPage tabPage2;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblArea;
        private System.Windows.Forms.Label lblCancelled;
        private System.Windows.Forms.Label lblCreditor;
        private System.Windows.Forms.Label lblCreditorType;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblDocNo;
        private System.Windows.Forms.Label lblPurchaseAgent;

        /// <summary>
        /// Builds the controls from resources and wires the event handlers used above. The grid
        /// columns bind to field names in the result table, with Total and LocalTotal bound to
        /// Total2 and LocalTotal2. KeyPreview enables the function keys, and CancelButton makes
        /// Escape close the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAPDNPrintListing));
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplierDNNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_Cancelled = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDNType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRef = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsJournal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_IsJournal = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.tabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit_Criteria = new DevExpress.XtraEditors.MemoEdit();
            this.panelTop = new DevExpress.XtraEditors.PanelControl();
            this.cbEditReportType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label8 = new System.Windows.Forms.Label();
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
            this.ucapdnSelector1 = new CYDETOR.TelroNex.FilterUI.UCAPDNSelector();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.ucPurchaseAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector();
            this.ucCreditorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector();
            this.ucCreditorSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            this.cbCancelledOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblCreditor = new System.Windows.Forms.Label();
            this.lblCreditorType = new System.Windows.Forms.Label();
            this.lblPurchaseAgent = new System.Windows.Forms.Label();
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
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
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
            this.colDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsJournal)).BeginInit();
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
            this.repositoryItemTextEdit_Cancelled,
            this.repositoryItemCheckEdit_IsJournal});
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCheck,
            this.colDocNo,
            this.colSupplierDNNo,
            this.colDocDate,
            this.colDocDate2,
            this.colCreditorCode,
            this.colCompanyName,
            this.colDescription,
            this.colDisplayTerm,
            this.colAgent,
            this.colTotal,
            this.colCurrencyCode,
            this.colCurrencyRate,
            this.colNetTotal,
            this.colLocalNetTotal,
            this.colLocalPaymentAmt,
            this.colPaymentAmount,
            this.colTax,
            this.colLocalTax,
            this.colOutstanding,
            this.colCancelled,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colCreatedTimeStamp,
            this.colCreatedUserID,
            this.colDNType,
            this.colDueDate,
            this.colLocalTotal,
            this.colRef,
            this.colIsJournal,
            this.colJournalType,
            this.colTaxDate});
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
            // colSupplierDNNo
            // 
            resources.ApplyResources(this.colSupplierDNNo, "colSupplierDNNo");
            this.colSupplierDNNo.FieldName = "SupplierDNNo";
            this.colSupplierDNNo.Name = "colSupplierDNNo";
            this.colSupplierDNNo.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            // 
            // colCreditorCode
            // 
            resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
            this.colCreditorCode.FieldName = "CreditorCode";
            this.colCreditorCode.Name = "colCreditorCode";
            this.colCreditorCode.OptionsColumn.AllowEdit = false;
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colDisplayTerm
            // 
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            this.colDisplayTerm.FieldName = "DisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            this.colDisplayTerm.OptionsColumn.AllowEdit = false;
            // 
            // colAgent
            // 
            resources.ApplyResources(this.colAgent, "colAgent");
            this.colAgent.FieldName = "PurchaseAgent";
            this.colAgent.Name = "colAgent";
            this.colAgent.OptionsColumn.AllowEdit = false;
            // 
            // colTotal
            // 
            resources.ApplyResources(this.colTotal, "colTotal");
            this.colTotal.FieldName = "Total2";
            this.colTotal.Name = "colTotal";
            this.colTotal.OptionsColumn.AllowEdit = false;
            this.colTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTotal.Summary"))))});
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            this.colCurrencyRate.OptionsColumn.AllowEdit = false;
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
            // colLocalNetTotal
            // 
            resources.ApplyResources(this.colLocalNetTotal, "colLocalNetTotal");
            this.colLocalNetTotal.FieldName = "LocalNetTotal";
            this.colLocalNetTotal.Name = "colLocalNetTotal";
            this.colLocalNetTotal.OptionsColumn.AllowEdit = false;
            this.colLocalNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalNetTotal.Summary"))))});
            // 
            // colLocalPaymentAmt
            // 
            resources.ApplyResources(this.colLocalPaymentAmt, "colLocalPaymentAmt");
            this.colLocalPaymentAmt.FieldName = "LocalPaymentAmt";
            this.colLocalPaymentAmt.Name = "colLocalPaymentAmt";
            this.colLocalPaymentAmt.OptionsColumn.AllowEdit = false;
            this.colLocalPaymentAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalPaymentAmt.Summary"))))});
            // 
            // colPaymentAmount
            // 
            resources.ApplyResources(this.colPaymentAmount, "colPaymentAmount");
            this.colPaymentAmount.FieldName = "PaymentAmt";
            this.colPaymentAmount.Name = "colPaymentAmount";
            this.colPaymentAmount.OptionsColumn.AllowEdit = false;
            this.colPaymentAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colPaymentAmount.Summary"))))});
            // 
            // colTax
            // 
            resources.ApplyResources(this.colTax, "colTax");
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            this.colTax.OptionsColumn.AllowEdit = false;
            this.colTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTax.Summary"))))});
            // 
            // colLocalTax
            // 
            resources.ApplyResources(this.colLocalTax, "colLocalTax");
            this.colLocalTax.FieldName = "LocalTax";
            this.colLocalTax.Name = "colLocalTax";
            this.colLocalTax.OptionsColumn.AllowEdit = false;
            this.colLocalTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalTax.Summary"))))});
            // 
            // colOutstanding
            // 
            resources.ApplyResources(this.colOutstanding, "colOutstanding");
            this.colOutstanding.FieldName = "Outstanding";
            this.colOutstanding.Name = "colOutstanding";
            this.colOutstanding.OptionsColumn.AllowEdit = false;
            this.colOutstanding.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colOutstanding.Summary"))))});
            // 
            // colCancelled
            // 
            this.colCancelled.ColumnEdit = this.repositoryItemTextEdit_Cancelled;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            this.colCancelled.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colCancelled, "colCancelled");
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
            // colDNType
            // 
            resources.ApplyResources(this.colDNType, "colDNType");
            this.colDNType.FieldName = "DNType";
            this.colDNType.Name = "colDNType";
            this.colDNType.OptionsColumn.AllowEdit = false;
            // 
            // colDueDate
            // 
            resources.ApplyResources(this.colDueDate, "colDueDate");
            this.colDueDate.FieldName = "DueDate";
            this.colDueDate.Name = "colDueDate";
            this.colDueDate.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTotal
            // 
            resources.ApplyResources(this.colLocalTotal, "colLocalTotal");
            this.colLocalTotal.FieldName = "LocalTotal2";
            this.colLocalTotal.Name = "colLocalTotal";
            this.colLocalTotal.OptionsColumn.AllowEdit = false;
            this.colLocalTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalTotal.Summary"))))});
            // 
            // colRef
            // 
            resources.ApplyResources(this.colRef, "colRef");
            this.colRef.FieldName = "Ref";
            this.colRef.Name = "colRef";
            this.colRef.OptionsColumn.AllowEdit = false;
            // 
            // colIsJournal
            // 
            this.colIsJournal.ColumnEdit = this.repositoryItemCheckEdit_IsJournal;
            this.colIsJournal.FieldName = "IsJournal";
            this.colIsJournal.Name = "colIsJournal";
            this.colIsJournal.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colIsJournal, "colIsJournal");
            // 
            // repositoryItemCheckEdit_IsJournal
            // 
            this.repositoryItemCheckEdit_IsJournal.AllowFocused = false;
            resources.ApplyResources(this.repositoryItemCheckEdit_IsJournal, "repositoryItemCheckEdit_IsJournal");
            this.repositoryItemCheckEdit_IsJournal.Name = "repositoryItemCheckEdit_IsJournal";
            this.repositoryItemCheckEdit_IsJournal.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_IsJournal.ValueChecked = "T";
            this.repositoryItemCheckEdit_IsJournal.ValueUnchecked = "F";
            // 
            // colJournalType
            // 
            resources.ApplyResources(this.colJournalType, "colJournalType");
            this.colJournalType.FieldName = "JournalType";
            this.colJournalType.Name = "colJournalType";
            this.colJournalType.OptionsColumn.AllowEdit = false;
            // 
            // colTaxDate
            // 
            resources.ApplyResources(this.colTaxDate, "colTaxDate");
            this.colTaxDate.FieldName = "TaxDate";
            this.colTaxDate.Name = "colTaxDate";
            this.colTaxDate.OptionsColumn.AllowEdit = false;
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
            this.panelTop.Controls.Add(this.label8);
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
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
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
            this.panel2.Controls.Add(this.ucapdnSelector1);
            this.panel2.Controls.Add(this.lblDocNo);
            this.panel2.Controls.Add(this.ucPurchaseAgentSelector1);
            this.panel2.Controls.Add(this.ucCreditorTypeSelector1);
            this.panel2.Controls.Add(this.ucCreditorSelector1);
            this.panel2.Controls.Add(this.cbCancelledOption);
            this.panel2.Controls.Add(this.lblDate);
            this.panel2.Controls.Add(this.lblCreditor);
            this.panel2.Controls.Add(this.lblCreditorType);
            this.panel2.Controls.Add(this.lblPurchaseAgent);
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
            // ucapdnSelector1
            // 
            resources.ApplyResources(this.ucapdnSelector1, "ucapdnSelector1");
            this.ucapdnSelector1.Name = "ucapdnSelector1";
            // 
            // lblDocNo
            // 
            resources.ApplyResources(this.lblDocNo, "lblDocNo");
            this.lblDocNo.Name = "lblDocNo";
            // 
            // ucPurchaseAgentSelector1
            // 
            resources.ApplyResources(this.ucPurchaseAgentSelector1, "ucPurchaseAgentSelector1");
            this.ucPurchaseAgentSelector1.Name = "ucPurchaseAgentSelector1";
            // 
            // ucCreditorTypeSelector1
            // 
            resources.ApplyResources(this.ucCreditorTypeSelector1, "ucCreditorTypeSelector1");
            this.ucCreditorTypeSelector1.Name = "ucCreditorTypeSelector1";
            // 
            // ucCreditorSelector1
            // 
            resources.ApplyResources(this.ucCreditorSelector1, "ucCreditorSelector1");
            this.ucCreditorSelector1.Name = "ucCreditorSelector1";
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
            // lblCreditor
            // 
            resources.ApplyResources(this.lblCreditor, "lblCreditor");
            this.lblCreditor.Name = "lblCreditor";
            // 
            // lblCreditorType
            // 
            resources.ApplyResources(this.lblCreditorType, "lblCreditorType");
            this.lblCreditorType.Name = "lblCreditorType";
            // 
            // lblPurchaseAgent
            // 
            resources.ApplyResources(this.lblPurchaseAgent, "lblPurchaseAgent");
            this.lblPurchaseAgent.Name = "lblPurchaseAgent";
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
            this.panelCenter.Controls.Add(this.sbtnClose);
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
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.simpleButtonCancel_Click);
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
            this.panelHeader1.HelpTopicId = "A_P_Debit_Note_Entry.htm#ap017";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // colDocDate2
            // 
            resources.ApplyResources(this.colDocDate2, "colDocDate2");
            this.colDocDate2.FieldName = "DocDate2";
            this.colDocDate2.Name = "colDocDate2";
            this.colDocDate2.OptionsColumn.AllowEdit = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelCenter);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormAPDNPrintListing";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormAPDebitNoteList_Closing);
            this.Load += new System.EventHandler(this.FormAPDNPrintSearch_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAPDNPrintSearch_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsJournal)).EndInit();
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
    }
}
