/*
 * Shows a window that lists AP refund documents. The user sets filters and report options, runs a
 * search that fills a grid with a tick column, ticks rows, and previews or prints a listing report
 * built from the keys of the ticked documents. Every filter and option lives in one
 * APRefundReportingCriteria object: it is loaded from a per-user setting when the form is built,
 * updated by each control's change handler, and saved again on closing and disposal. Searches go
 * through APRefundReportCommand into one shared DataTable. A script object is called on load and
 * after each search with argument objects that expose the form's panels, grid and result table.
 * Column visibility, filter layout and group-by choices follow the multi-currency module flag,
 * which is reapplied each time the module controller notifies its listener.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Report;
using Convert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.XtraUtils;
using DevExpress.XtraBars;
using System.Data;
using CYDETOR.TelroNex.Help;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
    [SingleInstanceThreadForm]
	public partial class FormAPRefundPrintListing : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Static, so every instance of the form shares it; the ColumnName property only reads it
        /// back.
        /// </summary>
        public static string myColumnName;
        private DBSetting myDBSetting;
        /// <summary>
        /// The single result table for the life of the form: each search refills this same
        /// instance, and the grid, the report key list and the script arguments all read from it.
        /// </summary>
        private DataTable myDataTable;
        private APRefundReportCommand myCommand;
        /// <summary>
        /// Criteria for the advanced search dialog, created on first use and then kept, so the
        /// dialog reopens with the last choices.
        /// </summary>
        private APRefundAdvanceCriteria myCriteria;
        /// <summary>
        /// Set while a search is filling the grid; BasicSearch returns at once if it finds this
        /// set, so a search started from inside another one does nothing.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Holds every filter and report option for the window; the grid, the selectors and the
        /// report data source all read from this one object.
        /// </summary>
        private APRefundReportingCriteria myReportingCriteria;
        /// <summary>
        /// Becomes true once the layout customizer asks for all columns, and then stays true, so
        /// every later inquiry also selects all columns instead of only the visible ones.
        /// </summary>
        private bool myLoadAllColumns;
        private ModuleControllerListenerDelegate myModuleDelegate;
        private MouseDownHelper myMouseDownHelper;
        private ScriptObject myScriptObject;
        private UserAuthentication myUserAuthentication;

        public DataTable MasterDataTable
        {
            get { return myDataTable; }
        }

        /// <summary>
        /// Builds a quoted list of DocNo values for the ticked rows. When no row is ticked it shows
        /// a message and returns null.
        /// </summary>
        public string SelectedDocNosInString
        {
            get { return GenerateDocNosToString(); }
        }

        public string SelectedDocKeysInString
        {
            // The ticked document keys joined with ", ", for example "101, 102". It is an empty
            // string when nothing is ticked, which is what the print and preview handlers check
            // for.
            get
            {
                return ArrayToString(new System.Collections.ArrayList(CommonFunction.GetDocKeyList("ToBeUpdate", myDataTable)));
            }
        }

        public string ColumnName
        {
            get
            {
                return myColumnName;
            }
        }

        public APRefundReportingCriteria APRefundReportingCriteria
        {
            get { return myReportingCriteria; }
        }

        /// <summary>
        /// The constructor builds the form and wires it to its data. Each step needs the ones
        /// before it: the saved criteria must be loaded before the selectors take their filters
        /// from them, and the grid must exist before the search-result helper, the UDF setup and
        /// the layout customizer attach to gridView1.
        /// </summary>
        public FormAPRefundPrintListing(DBSetting dbSetting)
        {

            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // The script object is named after this listing. OnFormInitialize and OnFormInquiry
            // are later called on it.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "APRefundPrintListingReport");

            myDBSetting = dbSetting;

            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);

            myCommand = APRefundReportCommand.Create(dbSetting);

            previewButton1.ReportType = "AP Refund Listing";
            previewButton1.SetDBSetting(myDBSetting);

            printButton1.ReportType = "AP Refund Listing";
            printButton1.SetDBSetting(myDBSetting);

            // Starts empty with no columns. The ToBeUpdate tick column is only added once a search
            // has run.
            myDataTable = new DataTable();

            // Fills the combo lists and restores the saved choices before anything reads
            // myReportingCriteria.
            LoadCriteria();

            gridControl1.ForceInitialize();
            // Ties the result helper to the grid's ToBeUpdate column, which CheckAll later sets on
            // every row.
            ucSearchResult1.Initialize(gridView1, "ToBeUpdate");

            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            udfUtil.SetupListingReportGrid(gridView1, "APRefund");

            // When the user asks for all columns in the layout customizer, ReloadAllColumns runs
            // and searches again with every column.
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gridView1, new EventHandler(ReloadAllColumns));

            InitUserControls();

            // Sets the currency columns for the module state now. SetModuleFeature calls this
            // again on load and on each module change.
            InitializeSettings();

            InitFormControls();

            // Applies the current access rights to the design-report menu item. The listener
            // registered below re-runs this method whenever those rights change.
            RefreshDesignReport();

            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gridView1);

            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "A_P_Refund_Entry.htm#ap023");
            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(APRefundString.OpenedPrintAPRefundListingWindow, myUserAuthentication.LoginUserID), "");
        }

        private void InitFormControls()
        {
            // Gives each listed field its display type (rate, date or currency) before
            // InitControls applies the formats to the form's controls.
            FormControlUtil util = new FormControlUtil(myDBSetting);
            util.AddField("ToCreditorRate", "CurrencyRate");
            util.AddField("ToHomeRate", "CurrencyRate"); 
            util.AddField("DocDate", "Date");
            util.AddField("PaymentAmt", "Currency");
            util.AddField("LocalPaymentAmt", "Currency");
            util.AddField("KnockOffAmt", "Currency");
            util.AddField("UnappliedAmount", "Currency");
            util.InitControls(this);


            // One currency format string is shared by all four amount group summaries, so group
            // totals display the same way for each amount column.
            String amountFormat = ((BaseDecimalSetting)DecimalSetting.GetOrCreate(myDBSetting)).GetCurrencyFormatString(0);
            // Group rows show a document count from DocNo and sums for the payment, local,
            // knock-off and unapplied amounts.
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.ItemCountPostFixItemSingular, "{0}"));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "PaymentAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.SumPrefixAmountTotalAPRefundPostFixColon, amountFormat));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalPaymentAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.SumPrefixBaseAmountTotalAPRefundPostFixColon, amountFormat));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "KnockOffAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.SumPrefixKnockOffTotalPostFixColon, amountFormat));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "UnappliedAmount", null, Localizer.GetString(GridGroupSummaryItemStringId.SumPrefixUnappliedAmountTotalPostFixColon, amountFormat));
        }

        
        /// <summary>
        /// Writes the whole criteria object to the user setting file that LoadCriteria reads. It
        /// runs on Closing and again in Dispose.
        /// </summary>
        private void SaveCriteria()
        {
            PersistenceUtil.SaveUserSetting(myReportingCriteria, "APRefundDocumentListingReport.setting");
        }

        /// <summary>
        /// The combo items must be added before SelectedIndex is set from the criteria, because an
        /// index can only select an item that is already in the list.
        /// </summary>
        private void LoadCriteria()
        {
            cbEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingGroupByOption)));
            cbEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));
            // These defaults (first of the current month through today) are replaced below by the
            // dates stored in the criteria.
            dateEditFrom.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dateEditTo.DateTime = DateTime.Now.Date;

            myReportingCriteria = (APRefundReportingCriteria)PersistenceUtil.LoadUserSetting("APRefundDocumentListingReport.setting");

            // If no saved setting exists or it cannot be read, a new criteria object supplies the
            // defaults.
            if (myReportingCriteria == null)
                myReportingCriteria = new APRefundReportingCriteria();

            // The enum values map straight to list positions, so GroupBy 0 selects the first
            // group-by item.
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
        }

        /// <summary>
        /// Each selector gets a filter object held by myReportingCriteria. This is how choices made
        /// in the selectors reach the search and the report.
        /// </summary>
        private void InitUserControls()
        {
            this.ucCurrencySelector1.Initialize(myDBSetting, myReportingCriteria.CurrencyFilter);
            this.ucCreditorSelector1.Initialize(myDBSetting, myReportingCriteria.CreditorFilter);
            this.ucPurchaseAgentSelector1.Initialize(myDBSetting, myReportingCriteria.AgentFilter);
            this.ucAreaSelector1.Initialize(myDBSetting, myReportingCriteria.AreaFilter);
            this.ucCreditorTypeSelector1.Initialize(myDBSetting, myReportingCriteria.CreditorTypeFilter);
            this.ucapRefundSelector1.Initialize(myDBSetting, myReportingCriteria.DocumentFilter);
        }

        private void InitializeSettings()
        {
            // VisibleIndex -1 hides a column. With multi-currency on, currency code, home rate and
            // local amount appear at positions 7, 8 and 9. The creditor rate stays hidden but can
            // be added from the customization form. With multi-currency off, all four columns are
            // hidden and also removed from that form.
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                colCurrencyCode.VisibleIndex = 7;
                colToHomeRate.VisibleIndex = 8;
                colToCreditorRate.VisibleIndex = -1;
                colLocalAmount.VisibleIndex = 9;

                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
                colToHomeRate.OptionsColumn.ShowInCustomizationForm = true;
                colToCreditorRate.OptionsColumn.ShowInCustomizationForm = true;
                colLocalAmount.OptionsColumn.ShowInCustomizationForm = true;
            }
            else
            {
                colCurrencyCode.VisibleIndex = -1;
                colToHomeRate.VisibleIndex = -1;
                colToCreditorRate.VisibleIndex = -1;
                colLocalAmount.VisibleIndex = -1;

                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
                colToHomeRate.OptionsColumn.ShowInCustomizationForm = false;
                colToCreditorRate.OptionsColumn.ShowInCustomizationForm = false;
                colLocalAmount.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        /// <summary>
        /// Adds the Boolean ToBeUpdate tick column, defaulting to false, that the tick-all helper,
        /// the doc-key list and the DocNo list all filter on.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn col = new DataColumn();
            col.DataType = typeof(Boolean);
            col.AllowDBNull = true;
            col.Caption = "Check";
            col.ColumnName = "ToBeUpdate";
            col.DefaultValue = false;
            myDataTable.Columns.Add(col);
        }

        /// <summary>
        /// Runs the plain search from myReportingCriteria. isSearchAll chooses whether
        /// BuildSQLColumns asks for every grid column or only the visible ones.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            if (myInSearch)
                return;

            myInSearch = true;
            // Commits any open cell edit. The grid is then unbound so it does not redraw while the
            // table is being refilled.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
            gridControl1.DataSource = null;

            try
            {
                gridControl1.MainView.UpdateCurrentRow();

                // Stores the keep-results choice in the criteria before the command runs, so the
                // command can read it.
                myReportingCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

                String itemColumns = CommonFunction.BuildSQLColumns(isSearchAll, gridView1.Columns.View);

                myCommand.DocumentListingBasicSearch(myReportingCriteria, itemColumns, myDataTable, "ToBeUpdate");

                // Adds the tick column only if the command's fill did not already provide it.
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    AddNewColumn();

                gridControl1.DataSource = myDataTable;
            }
            finally
            {
                // The flag is cleared even when the search throws. In that case the exception
                // still propagates, and the OnFormInquiry script below is skipped.
                myInSearch = false;
            }

            // Gives the script the panels, grid, form, the result table itself and the command, so
            // it can change the layout after each search.
            FormInquiryEventArgs args = new FormInquiryEventArgs(panelTop, panelCenter, tabControl1, gridControl1, this, myDataTable, myCommand);
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { args.GetType() }, new object[] { args });
            
        }

        /// <summary>
        /// Opens the advanced search dialog and, on OK, refills the grid from myCriteria instead of
        /// myReportingCriteria.
        /// </summary>
        private void AdvanceSearch()
        {
            if (myCriteria == null)
                myCriteria = new APRefundAdvanceCriteria(myDBSetting);
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            using (FormAdvancedSearch f = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // Unlike BasicSearch, this adds the tick column before the search runs,
                    // because CheckAll below needs ToBeUpdate to exist.
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                        AddNewColumn();

                    // The criteria tab shows the advanced criteria as text, replacing the text
                    // from the last basic inquiry.
                    memoEdit_Criteria.Lines = myCriteria.BuildReadableTextArray();
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;

                    Cursor saveCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;

                    myInSearch = true;
                    gridControl1.DataSource = null;
                    try
                    {
                        // Passing false means only the visible grid columns are selected, whatever
                        // myLoadAllColumns holds.
                        String columns = CommonFunction.BuildSQLColumns(false, gridView1.Columns.View);
                        myCommand.AdvanceSearch(myCriteria, columns, myDataTable, "ToBeUpdate");
                        gridControl1.DataSource = myDataTable;
                        ucSearchResult1.CheckAll();
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                    finally
                    {
                        myInSearch = false;
                        Cursor.Current = saveCursor;
                    }

                    FormInquiryEventArgs args = new FormInquiryEventArgs(panelTop, panelCenter, tabControl1, gridControl1, this, myDataTable, myCommand);
                    myScriptObject.RunMethod("OnFormInquiry", new Type[] { args.GetType() }, new object[] { args });
                }
            }
        }

        private string GenerateDocNosToString()
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

            // The ToBeUpdate column must exist here; it is added by the first search.
            DataRow[] rows = myDataTable.Select("ToBeUpdate = True");

            if (rows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_APInvoiceRecordNotSelected));
                // DialogResult None keeps a dialog-shown form open after the message.
                this.DialogResult = DialogResult.None;
                return null;
            }

            StringBuilder list = new StringBuilder();

            // Each DocNo is wrapped in single quotes and joined with ", ". Two ticked rows A1 and
            // A2 give "'A1', 'A2'".
            list.Append("'" + rows[0]["DocNo"] + "'");

            for (int i = 1 ; i < rows.Length ; i++)              
                list.Append(", " + "'" + rows[i]["DocNo"] + "'");

            return list.ToString();
        }

        /// <summary>
        /// Called by the layout customizer. It turns on all-column loading for this and every later
        /// inquiry.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            BasicSearch(true);
        }

        private void cbEditGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                // The text of the chosen item is compared with each localized enum name, not its
                // index. SetModuleFeature can remove or insert the Currency item at position 4,
                // which shifts the positions of the items after it. If no name matches, GroupBy is
                // left as it was.
                if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.None))
                    myReportingCriteria.GroupBy = ListingGroupByOption.None;
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.CreditorCode))
                    myReportingCriteria.GroupBy = ListingGroupByOption.CreditorCode;
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.CreditorType))
                    myReportingCriteria.GroupBy = ListingGroupByOption.CreditorType;
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Agent))
                    myReportingCriteria.GroupBy = ListingGroupByOption.Agent;
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Currency))
                    myReportingCriteria.GroupBy = ListingGroupByOption.Currency;
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Area))
                    myReportingCriteria.GroupBy = ListingGroupByOption.Area;
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Date))
                    myReportingCriteria.GroupBy = ListingGroupByOption.Date;
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Month))
                    myReportingCriteria.GroupBy = ListingGroupByOption.Month;
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Year))
                    myReportingCriteria.GroupBy = ListingGroupByOption.Year;
            }
        }

        private void cbEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria == null) return;
            // Here the position is cast straight to the enum, so the sort list's order must match
            // ListingSortByOption.
            if ((int)myReportingCriteria.SortBy != cbEditSortBy.SelectedIndex)
                myReportingCriteria.SortBy = (ListingSortByOption)cbEditSortBy.SelectedIndex;

            // The grid sort is applied only when an item is selected, since SortByOption reads
            // SelectedIndex.
            if (cbEditSortBy.Text != "")
            {
                SortByOption();
            }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows or hides the filter and options panel, and sets the button caption to the action
        /// the next click will take.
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

        private void sbtnPreview_Click(object sender, EventArgs e)
        {
            // Needs the preview right. Without it the method returns and the access-right call
            // handles any feedback.
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_RF_LISTING_REPORT_PREVIEW", this))
                return;

            String docKeys = SelectedDocKeysInString;

            // ArrayToString gives an empty string when no row is ticked, so this is the "nothing
            // selected" case.
            if (docKeys == "")
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoRecordSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            APRefundReportCommand cmd = APRefundReportCommand.Create(myDBSetting);

            ReportInfo info = new ReportInfo(Localizer.GetString(APRefundString.PrintAPRefundListing), "AP_RF_LISTING_REPORT_PRINT", "AP_RF_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);
            // The report data comes from the ticked keys plus the current criteria; the report
            // options come from a new command object.
            ReportTool.PreviewReport("AP Refund Listing", myCommand.GetDocumentListingReportDataSource(docKeys, this.APRefundReportingCriteria), myDBSetting, true, false, cmd.ReportOption, info);
            
        }

        private void simpleButtonPrint_Click(object sender, EventArgs e)
        {
            // Same flow as the preview handler above, but it checks the print right and sends the
            // report straight to the printer.
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_RF_LISTING_REPORT_PRINT", this))
                return;

            String docKeys = SelectedDocKeysInString;

            if (docKeys == "")
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoRecordSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            APRefundReportCommand cmd = APRefundReportCommand.Create(myDBSetting);
            ReportInfo info = new ReportInfo(Localizer.GetString(APRefundString.PrintAPRefundListing), "AP_RF_LISTING_REPORT_PRINT", "AP_RF_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);

            ReportTool.PrintReport("AP Refund Listing", myCommand.GetDocumentListingReportDataSource(docKeys, this.APRefundReportingCriteria), myDBSetting, true, cmd.ReportOption, info);
        }

        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            // The dates are copied into the criteria before an empty editor value is normalized or
            // the range is checked. The criteria therefore take the dates even when the range is
            // rejected.
            myReportingCriteria.FromDate = dateEditFrom.DateTime;
            myReportingCriteria.ToDate = dateEditTo.DateTime;

            // A DBNull edit value is turned into null, so the null check below treats a cleared
            // editor as having no date.
            if (dateEditFrom.EditValue == DBNull.Value)
                dateEditFrom.EditValue = null;

            if (dateEditTo.EditValue == DBNull.Value)
                dateEditTo.EditValue = null;

            // The range is checked only when To has a value. A From later than To shows an error
            // and puts focus on From without searching.
            if (dateEditTo.EditValue != null && dateEditFrom.DateTime > dateEditTo.DateTime)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DataRangeIncorrectly_FromDateIsLargerThanToDate));
                dateEditFrom.Focus();
                return;
            }

            BasicSearch(myLoadAllColumns);

            // The chosen sort is applied again after the rows are reloaded.
            if (cbEditSortBy.Text != "")
            {
                SortByOption();
            }

            // Every row returned by a fresh inquiry starts ticked.
            ucSearchResult1.CheckAll();
            memoEdit_Criteria.Lines = myReportingCriteria.ReadableTextArray;
            // The options toggle is enabled only when the grid has data. F6 checks this flag as
            // well.
            sbtnToggleOptions.Enabled = (gridControl1.DataSource != null);
            gridControl1.Focus();

            // Logs the inquiry, with the readable criteria text as its detail.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(APRefundString.InquiredPrintAPRefundListing, myUserAuthentication.LoginUserID), memoEdit_Criteria.Text);
        }

        private void cbCancelledOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
                myReportingCriteria.IsPrintCancelled = (CancelledDocumentOption)cbCancelledOption.SelectedIndex;
        }

		/// <summary>
		/// Saves the current criteria whenever the form closes, whether by Close or by the user.
		/// </summary>
		private void FormAPRefundPrintSearch_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SaveCriteria();
		}

        /// <summary>
        /// The designer sets KeyPreview, so these shortcuts reach the form whichever control has
        /// focus. F9 inquires, F8 previews, F7 prints and F6 toggles the options. Each runs only if
        /// its button is enabled.
        /// </summary>
        private void FormAPRefundPrintSearch_KeyDown(object sender, KeyEventArgs e)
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
            else if(e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled)
                    sbtnToggleOptions.PerformClick();
            }
        }

        private void chkEditShowCriteria_CheckedChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
                myReportingCriteria.IsShowCriteria = chkEditShowCriteria.Checked;
        }

        /// <summary>
        /// Joins the items with ", " and adds no separator after the last one. [101, 102, 103]
        /// gives "101, 102, 103"; an empty list gives "".
        /// </summary>
        public static string ArrayToString(ArrayList list)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0 ; i < list.Count ; i++)
            {
                sb.Append(list[i]);

                if (i != list.Count - 1)
                    sb.Append(", ");
            }

            return sb.ToString();
        }

		private void chkEditShowTransDesc_CheckedChanged(object sender, System.EventArgs e)
		{
            myReportingCriteria.IsShowTransactionDescription = chkEditShowTransDesc.Checked;
		}

		private void chkEditShowProject_CheckedChanged(object sender, System.EventArgs e)
		{
			myReportingCriteria.IsShowProject = chkEditShowProject.Checked;
		}

		private void chkEditShowDepartment_CheckedChanged(object sender, System.EventArgs e)
		{
            myReportingCriteria.IsShowDepartment = chkEditShowDepartment.Checked;
        }

		/// <summary>
		/// Applies the module-dependent layout, then registers for module changes; Dispose removes
		/// the same delegate. Finally the script gets its OnFormInitialize call.
		/// </summary>
		private void FormAPRefundPrintSearch_Load(object sender, System.EventArgs e)
		{
			SetModuleFeature();
			myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
			LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

			FormInitializeEventArgs args = new FormInitializeEventArgs(panelTop, panelCenter, tabControl1, gridControl1, this, myCommand);
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
		}

        /// <summary>
        /// Shows the cancelled flag as text: "T" shows "Cancelled" and any other value shows blank.
        /// A null value is left as it is.
        /// </summary>
        private void repositoryItemTextEdit_Cancelled_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
                return;

            if (e.Value.ToString() == "T")
                e.Value = "Cancelled";
            else
                e.Value = "";
        }

        /// <summary>
        /// If no inquiry has run yet, one is run first so there are ticked rows to preview. The
        /// button's DefaultReport choice is passed on to the report tool.
        /// </summary>
        private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_RF_LISTING_REPORT_PREVIEW", this))
                return;

            // DataSource is null both before the first inquiry and while a search is filling the
            // grid.
            if (gridControl1.DataSource == null)
            {
                sbtnInquiry.PerformClick();
            }

            String docKeys = SelectedDocKeysInString;

            if (docKeys == "")
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoRecordSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            APRefundReportCommand cmd = APRefundReportCommand.Create(myDBSetting);

            ReportInfo info = new ReportInfo(Localizer.GetString(APRefundString.PrintAPRefundListing), "AP_RF_LISTING_REPORT_PRINT", "AP_RF_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);

            ReportTool.PreviewReport("AP Refund Listing", myCommand.GetDocumentListingReportDataSource(docKeys, this.APRefundReportingCriteria), myDBSetting, e.DefaultReport, false, cmd.ReportOption, info);
        }

        /// <summary>
        /// Same as the preview handler above, but it checks the print right and prints instead of
        /// previewing.
        /// </summary>
        private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_RF_LISTING_REPORT_PRINT", this))
                return;

            if (gridControl1.DataSource == null)
            {
                sbtnInquiry.PerformClick();
            }

            String docKeys = SelectedDocKeysInString;

            if (docKeys == "")
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoRecordSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            APRefundReportCommand cmd = APRefundReportCommand.Create(myDBSetting);
            ReportInfo info = new ReportInfo(Localizer.GetString(APRefundString.PrintAPRefundListing), "AP_RF_LISTING_REPORT_PRINT", "AP_RF_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);

            ReportTool.PrintReport("AP Refund Listing", myCommand.GetDocumentListingReportDataSource(docKeys, this.APRefundReportingCriteria), myDBSetting, e.DefaultReport, cmd.ReportOption, info);
        }

        /// <summary>
        /// Lays out the filter panel for the multi-currency state. Every position is a design value
        /// at 96 DPI scaled by AutoScaleDimensions / 96: at 144 DPI, the 4 and 114 for lblArea
        /// become 6 and 171. With currency off, the rows below the hidden currency selector move up
        /// by 22 (136 to 114, 158 to 136), and the filter group shrinks from 204 to 184.
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController controller = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            int width = 0;
            int height = 0;

            // The grid column visibility is reapplied too, so grid and filter panel follow the
            // same module state.
            InitializeSettings();

            if (!controller.MultiCurrency.Enable)
            {
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;
                width = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96F * 4F));
                height = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96F * 114F));
                this.lblArea.Location = new System.Drawing.Point(width, height);
                width = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96F * 128F));
                height = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96F * 112F));
                this.ucAreaSelector1.Location = new System.Drawing.Point(width, height);

                width = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96F * 4F));
                height = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96F * 136F));
                this.lblCancelled.Location = new System.Drawing.Point(width, height);
                width = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96F * 128F));
                height = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96F * 134F));
                this.cbCancelledOption.Location = new System.Drawing.Point(width, height);

                width = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96F * 378F));
                height = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96F * 134F));
                this.simpleButtonAdvanceSearch.Location = new System.Drawing.Point(width, height);

                width = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96F * 270F));
                height = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96F * 100F));
                this.gbDetailedGL.Size = new System.Drawing.Size(width, height);

                width = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96F * 270F));
                height = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96F * 96F));
                this.gbReportOption.Size = new System.Drawing.Size(width, height);

                width = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96F * 510F));
                height = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96F * 184F));
                this.gbFilter.Size = new System.Drawing.Size(width, height);

                // The Contains checks keep the Currency item from being removed twice or inserted
                // twice when this method runs again.
                if (cbEditGroupBy.Properties.Items.Contains(Localizer.GetString(ListingGroupByOption.Currency)))
                {
                    cbEditGroupBy.Properties.Items.BeginUpdate();
                    cbEditGroupBy.Properties.Items.Remove(Localizer.GetString(ListingGroupByOption.Currency));
                    cbEditGroupBy.Properties.Items.EndUpdate();
                }
            }
            else
            {
                lblCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;
                width = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96F * 4F));
                height = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96F * 136F));
                this.lblArea.Location = new System.Drawing.Point(width, height);
                width = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96F * 128F));
                height = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96F * 134F));
                this.ucAreaSelector1.Location = new System.Drawing.Point(width, height);

                width = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96F * 4F));
                height = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96F * 158F));
                this.lblCancelled.Location = new System.Drawing.Point(width, height);
                width = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96F * 128F));
                height = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96F * 156F));
                this.cbCancelledOption.Location = new System.Drawing.Point(width, height);

                width = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96F * 378F));
                height = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96F * 156F));
                this.simpleButtonAdvanceSearch.Location = new System.Drawing.Point(width, height);

                width = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96F * 270F));
                height = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96F * 100F));
                this.gbDetailedGL.Size = new System.Drawing.Size(width, height);

                width = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96F * 270F));
                height = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96F * 96F));
                this.gbReportOption.Size = new System.Drawing.Size(width, height);

                width = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96F * 510F));
                height = Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96F * 204F));
                this.gbFilter.Size = new System.Drawing.Size(width, height);

                if (!cbEditGroupBy.Properties.Items.Contains(Localizer.GetString(ListingGroupByOption.Currency)))
                {
                    cbEditGroupBy.Properties.Items.BeginUpdate();
                    // The item goes back at position 4, in the same place as in the enum's list.
                    cbEditGroupBy.Properties.Items.Insert(4, Localizer.GetString(ListingGroupByOption.Currency));
                    cbEditGroupBy.Properties.Items.EndUpdate();
                }
            }

        }

        /// <summary>
        /// Queues SetModuleFeature to run later on the form's UI thread, rather than running it
        /// inside the module listener's callback.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        private void chkEditShowControlAccount_CheckedChanged(object sender, EventArgs e)
        {
            myReportingCriteria.ShowControlAccount = chkEditShowControlAccount.Checked;
        }

        private void barBtnDesignListingStyleReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReportTool.DesignReport("AP Refund Listing", this.myDBSetting);
        }

        /// <summary>
        /// Virtual and public so that subclasses or callers can reapply design-report visibility.
        /// It is also the access-right listener registered in the constructor.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            bool show = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignListingStyleReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(show);
        }

        /// <summary>
        /// The sort option's position picks which of DocNo (0) or DocDate (1) sorts ascending; the
        /// other gets no sort. Position 1 sorts by DocDate and clears DocNo. Any other position
        /// leaves both unsorted.
        /// </summary>
        private void SortByOption()
        {
            ListingSortByOption opt = (ListingSortByOption)this.cbEditSortBy.SelectedIndex;
            string[] fieldNames = new string[] { "DocNo", "DocDate" };
            for (int i = 0; i < fieldNames.Length; i++)
            {
                string fieldName = fieldNames[i];
                this.gridView1.Columns[fieldName].SortOrder = (i == ((int)opt)) ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.None;
            }
        }

        /// <summary>
        /// Opens the document behind the focused row, using its DocKey and the fixed type "PF".
        /// Nothing happens when no data row is focused.
        /// </summary>
        private void GoToDocument()
        {
            DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)gridControl1.FocusedView;
            DataRow detailRow = view.GetDataRow(view.FocusedRowHandle);
            if (detailRow != null)
            {
                string docType = "PF";
                Int64 docKey = CYDETOR.Data.Convert.ToInt64(detailRow["DocKey"]);

                DocumentDispatcher.Open(myDBSetting, docType, docKey);
            }
        }

        /// <summary>
        /// Drill-down needs a left-button double-click on a row and the SYS_BHV_DRILLDOWN right.
        /// Clicks elsewhere, such as on headers, are ignored.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                GoToDocument();
        }

        private void gridView1_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting, true);
        }

    }

    public partial class FormAPRefundPrintListing
    {
        /// <summary>
        /// Base for the arguments passed to the listing's script methods. It gives the script the
        /// criteria panel, the button panel, the tab control, the grid, the form and the command.
        /// </summary>
        public class FormEventArgs
        {
            private PanelControl myPanelCriteria;
            private PanelControl myPanelButtons;
            private XtraTabControl myTabControl;
            private GridControl myGridControl;
            private FormAPRefundPrintListing myForm;
            private APRefundReportCommand myCommand;

            public FormEventArgs(PanelControl pnlCriteria, PanelControl pnlButtons, XtraTabControl tabControl, GridControl gridControl, FormAPRefundPrintListing form, APRefundReportCommand cmd)
            {
                myPanelCriteria = pnlCriteria;
                myPanelButtons = pnlButtons;
                myTabControl = tabControl;
                myGridControl = gridControl;
                myForm = form;
                myCommand = cmd;
            }

            public APRefundReportCommand Command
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
            public XtraTabControl TabControl
            {
                get { return myTabControl; }
            }
            public GridControl GridControl
            {
                get { return myGridControl; }
            }
            public FormAPRefundPrintListing Form
            {
                get { return myForm; }
            }
        }

        /// <summary>
        /// Passed to OnFormInitialize when the form loads. It adds nothing to the base.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(PanelControl pnlCriteria, PanelControl pnlButtons, XtraTabControl tabControl, GridControl gridControl, FormAPRefundPrintListing form, APRefundReportCommand cmd)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
            }
        }

        /// <summary>
        /// Passed to OnFormInquiry after each search. ResultTable is the form's own result table,
        /// so the script sees the rows the grid shows.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            private DataTable myResultTable;

            public FormInquiryEventArgs(PanelControl pnlCriteria, PanelControl pnlButtons, XtraTabControl tabControl, GridControl gridControl, FormAPRefundPrintListing form, DataTable resultTable, APRefundReportCommand cmd)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
                myResultTable = resultTable;
            }

            public DataTable ResultTable
            {
                get { return myResultTable; }
            }
        }
    }
}
