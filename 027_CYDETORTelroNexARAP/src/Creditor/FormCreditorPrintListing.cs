/*
 * Implements a creditor listing window: the user sets filters, runs a basic or advanced search
 * into a grid, ticks rows, and previews or prints a "Creditor Listing" report for the ticked
 * accounts. The constructor binds an empty DataTable to the grid, loads the saved reporting
 * criteria, and hands that criteria's filters to the selector controls. The combo and check
 * handlers then write user choices straight back into that shared criteria object. Searches fill
 * the same DataTable and add a boolean "ToBeUpdate" column that marks ticked rows. Preview and
 * print read the ticked account list from that column. The criteria is saved to a user setting
 * file when the form closes and again on dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Collections;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.ActivityStream;
using DevExpress.XtraGrid.Columns;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public partial class FormCreditorPrintListing : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members

        /// <summary>
        /// Single table bound to the grid for the form's lifetime; searches refill it in place
        /// rather than replacing it, so the grid binding stays valid.
        /// </summary>
        private DataTable myDataTable = null;
        private CreditorReportCommand myCommand = null;
        /// <summary>
        /// Advanced search criteria, created on first use and then reused so the dialog reopens
        /// with the previous conditions.
        /// </summary>
        private CreditorAdvanceCriteria myCriteria;
        /// <summary>
        /// Set while a search runs; BasicSearch returns at once if it is already true, which blocks
        /// re-entry.
        /// </summary>
        private bool myInSearch = false;
        /// <summary>
        /// Shared criteria that combos, selectors and report calls all read and write; loaded in
        /// LoadCriteria and never null after that.
        /// </summary>
        private CreditorReportingCriteria myReportingCriteria = null;
        /// <summary>
        /// Once the layout callback has asked for every column, later inquiries keep passing true
        /// so those columns stay loaded.
        /// </summary>
        private bool myLoadAllColumns;
        private DBSetting myDBSetting;
        /// <summary>
        /// Held in a field so Dispose can remove the exact delegate that was registered in the Load
        /// handler.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;
        private UserAuthentication myUserAuthentication;

        #endregion

        #region CYDETOR
        public static String myColumnName = null;

        DecimalSetting myDecimalSetting;
        #endregion

        #region Properties

        public DataTable MasterDataTable
        {
            get { return myDataTable; }
        }

        /// <summary>
        /// Can show a "not selected" message and return null when no row is ticked, so callers must
        /// handle null.
        /// </summary>
        public string SelectedDocNosInString
        {
            get
            {
                return GenerateDocNosToString();
            }
        }

        /// <summary>
        /// Passes "ToBeUpdate" and the grid table to GetAccNoList, then joins the result with ", "
        /// through ArrayToString.
        /// </summary>
        public string SelectedDocKeysInString
        {
            get
            {
                ICollection docKeyList = (ICollection)CYDETOR.TelroNex.Common.CommonFunction.GetAccNoList("ToBeUpdate", myDataTable);
                return ArrayToString(new ArrayList(docKeyList));
            }
        }

        public string ColumnName
        {
            get { return myColumnName; }
        }

        public CreditorReportingCriteria CreditorReportingCriteria
        {
            get { return myReportingCriteria; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here: LoadCriteria must run before InitUserControls, because it creates
        /// myReportingCriteria, whose filter objects the selectors receive.
        /// </summary>
        public FormCreditorPrintListing(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myCommand = CreditorReportCommand.Create(dbSetting);
            previewButton1.ReportType = "Creditor Listing";
            previewButton1.SetDBSetting(myDBSetting);
            printButton1.ReportType = "Creditor Listing";
            printButton1.SetDBSetting(myDBSetting);

            // The table is bound before any columns exist; searches add columns later.
            myDataTable = new DataTable();
            gridControl1.DataSource = myDataTable;
            LoadCriteria();
            // Ties the search-result control to the grid and the tick column, so CheckAll and
            // keep-result act on "ToBeUpdate".
            ucSearchResult1.Initialize(gridView1, "ToBeUpdate");
            InitUserControls();
            InitializeSettings();
            InitFormControls();
            new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).SetupListingReportGrid(this.gridView1, "Creditor");
            // ReloadAllColumns is passed as the callback that re-queries with every column when
            // the layout asks for it.
            new CustomizeGridLayout(myDBSetting, this.Name, this.gridView1, new EventHandler(ReloadAllColumns));
            Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;//2011-07-25
            RefreshDesignReport();
            // Re-evaluates the design-report menu whenever access rights change, not only at
            // construction.
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Creditor_Maintenance.htm#ap008");
            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString((Enum)CreditorString.OpenedPrintCreditorListingWindow, new object[]
					{
						this.myUserAuthentication.LoginUserID
					}), "");
        }
        #endregion

        #region Private Method

        /// <summary>
        /// Registers display formats for date and amount fields, then adds group summaries: a count
        /// of AccNo and sums of credit limit, discount percent and overdue limit.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil util = new FormControlUtil(myDBSetting);
            util.AddField("LastModified", "DateTime");
            util.AddField("CreatedTimestamp", "DateTime");
            util.AddField("CreditLimit", "Currency");
            util.AddField("DiscountPercent", "Currency");
            util.AddField("OverdueLimit", "Currency");
            util.InitControls(this);

            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "AccNo", null, Localizer.GetString(GridGroupSummaryItemStringId.ShowDocumentCount, "{0}"));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "CreditLimit", null, Localizer.GetString(GridGroupSummaryItemStringId.ShowNetTotalAmount, myDecimalSetting.GetCurrencyFormatString(0)));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "DiscountPercent", null, Localizer.GetString(GridGroupSummaryItemStringId.ShowBalanceAmount, myDecimalSetting.GetCurrencyFormatString(0)));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "OverdueLimit", null, Localizer.GetString(GridGroupSummaryItemStringId.ShowOverdueLimitAmount, myDecimalSetting.GetCurrencyFormatString(0)));
        }

        /// <summary>
        /// Serialises the whole criteria object, including filters and combo choices, to a per-user
        /// setting file.
        /// </summary>
        private void SaveCriteria()
        {
            PersistenceUtil.SaveUserSetting(myReportingCriteria, "CreditorDocumentListingReport.setting");
        }

        /// <summary>
        /// Combo items must be added before SelectedIndex is set, since an index only selects an
        /// existing item.
        /// </summary>
        private void LoadCriteria()
        {
            //Init combo box edit item
            this.cbEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorMaintenanceGroupByOption)));
            this.cbEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorMaintenanceSortByOption)));
            this.cbActiveStatus.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ActiveOption)));
            this.cbBranchActiveStatus.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ActiveOption)));

            // Any failure to read or cast the saved setting is ignored and falls through to a
            // fresh default criteria.
            try
            {
                myReportingCriteria = (CreditorReportingCriteria)PersistenceUtil.LoadUserSetting("CreditorDocumentListingReport.setting");
            }
            catch (Exception)
            {
            }
            if (myReportingCriteria == null)
            {
                myReportingCriteria = new CreditorReportingCriteria();
            }

            // Setting each SelectedIndex fires its change handler, which writes the same value
            // back into myReportingCriteria; that is harmless because the criteria already exists.
            this.cbEditGroupBy.SelectedIndex = (int)myReportingCriteria.GroupBy;
            this.cbEditSortBy.SelectedIndex = (int)myReportingCriteria.SortBy;
            this.ucSearchResult1.KeepSearchResult = myReportingCriteria.KeepSearchResult;
            this.cbActiveStatus.SelectedIndex = (int)myReportingCriteria.IsPrintActive;
            this.cbBranchActiveStatus.SelectedIndex = (int)myReportingCriteria.IsPrintBranchActive;
            this.chkEditShowCriteria.Checked = myReportingCriteria.IsShowCriteria;
        }

        private void InitUserControls()
        {
            ucCurrencySelector1.Initialize(myDBSetting, myReportingCriteria.CurrencyFilter);
            ucCreditorSelector1.Initialize(myDBSetting, myReportingCriteria.CreditorFilter);
            ucPurchaseAgentSelector1.Initialize(myDBSetting, myReportingCriteria.AgentFilter);
            ucAreaSelector1.Initialize(myDBSetting, myReportingCriteria.AreaFilter);
            ucCreditorTypeSelector1.Initialize(myDBSetting, myReportingCriteria.CreditorTypeFilter);
        }

        private void InitializeSettings()
        {
            // With multi-currency enabled, the currency column shows at position 4 and can be
            // chosen in the customization form; otherwise it is hidden and left out of that form.
            if (LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                colCurrencyCode.VisibleIndex = 4;
                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
            }
            else
            {
                colCurrencyCode.VisibleIndex = -1;
                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        /// <summary>
        /// Adds the nullable boolean tick column, default false, that all selection logic relies
        /// on; the grid's check editor shows nulls as unchecked.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn col = new DataColumn();
            col.DataType = System.Type.GetType("System.Boolean");
            col.AllowDBNull = true;
            col.Caption = "Check";
            col.ColumnName = "ToBeUpdate";
            col.DefaultValue = false;
            this.myDataTable.Columns.Add(col);
        }

        /// <summary>
        /// isSearchAll asks for every grid column rather than only the visible ones.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            if (myInSearch)
            {
                return;
            }
            myInSearch = true;

            // Pending grid edits are committed first so ticks made just before the search are not
            // lost.
            GridViewUtils.UpdateData(gridView1);

            try
            {
                // Copy the changes in the Grid into the myDataSet
                this.gridControl1.MainView.UpdateCurrentRow();

                // The keep-result choice is copied into the criteria so the command and the saved
                // setting both see it.
                myReportingCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

                string columnNames = CYDETOR.TelroNex.Common.CommonFunction.BuildSQLColumnsFromAccNo(isSearchAll, gridView1.Columns.View);//2011-09-19

                myCommand.DocumentListingBasicSearch(myReportingCriteria, columnNames, myDataTable, "ToBeUpdate");
                // The tick column is added only when the search left the table without it; on
                // repeated searches it already exists and is kept.
                if (this.myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                {
                    this.AddNewColumn();
                }
            }
            finally
            {
                // Reset in finally so an exception from the command cannot leave the form stuck
                // refusing searches.
                myInSearch = false;
            }
        }

        /// <summary>
        /// Nothing changes unless the dialog returns OK; Cancel leaves grid and criteria text
        /// untouched.
        /// </summary>
        private void AdvanceSearch()
        {
            if (myCriteria == null)
            {
                myCriteria = new CreditorAdvanceCriteria(myDBSetting);
            }
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            using (FormAdvancedSearch c = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (c.ShowDialog(this) == DialogResult.OK)
                {
                    // Here the tick column is ensured before the search, unlike BasicSearch, which
                    // checks after.
                    if (this.myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    {
                        this.AddNewColumn();
                    }
                    memoEdit_Criteria.Lines = myCriteria.BuildReadableTextArray();
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    Cursor oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    // While this is true, any BasicSearch triggered during the query returns at
                    // once.
                    myInSearch = true;
                    try
                    {
                        myCommand.AdvanceSearch(myCriteria, CommonFunction.BuildSQLColumnsFromAccNo(false, gridView1.Columns.View), myDataTable, "ToBeUpdate");

                        // Every returned row is ticked, so preview and print work on the full
                        // result by default.
                        ucSearchResult1.CheckAll();
                        return;
                    }
                    catch (AppException ex)
                    {
                        // Only AppException is caught and shown; other exceptions propagate after
                        // the finally block restores the flag and cursor.
                        AppMessage.ShowErrorMessage(ex.Message);
                        return;
                    }
                    finally
                    {
                        myInSearch = false;
                        Cursor.Current = oldCursor;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a quoted, comma-separated list of DocNo values from ticked rows, for example rows
        /// A1 and B2 give "'A1', 'B2'".
        /// </summary>
        private string GenerateDocNosToString()
        {
            GridViewUtils.UpdateData(gridView1);

            DataRow[] rows = myDataTable.Select("ToBeUpdate = True");
            if (rows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_APInvoiceRecordNotSelected));
                // DialogResult None keeps the form open if the call came from a button with a
                // dialog result.
                this.DialogResult = DialogResult.None;
                return null;
            }

            string list = "";
            foreach (DataRow row in rows)
            {
                if (list.Length != 0)
                {
                    list += ", ";
                }
                list += "'" + row["DocNo"].ToString() + "'";
            }
            return list;
        }

        /// <summary>
        /// Layout callback: sets the sticky all-columns flag and re-queries at once with every
        /// column.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            BasicSearch(true);
        }
        #endregion

        #region Control Event

        /// <summary>
        /// Matches the selected localized text rather than the index, because SetModuleFeature can
        /// remove the Currency item, which shifts later indexes away from the enum values.
        /// </summary>
        private void cbEditGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(CreditorMaintenanceGroupByOption.None))
                {
                    myReportingCriteria.GroupBy = CreditorMaintenanceGroupByOption.None;
                }
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(CreditorMaintenanceGroupByOption.CreditorCode))
                {
                    myReportingCriteria.GroupBy = CreditorMaintenanceGroupByOption.CreditorCode;
                }
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(CreditorMaintenanceGroupByOption.CreditorType))
                {
                    myReportingCriteria.GroupBy = CreditorMaintenanceGroupByOption.CreditorType;
                }
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(CreditorMaintenanceGroupByOption.Agent))
                {
                    myReportingCriteria.GroupBy = CreditorMaintenanceGroupByOption.Agent;
                }
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(CreditorMaintenanceGroupByOption.Currency))
                {
                    myReportingCriteria.GroupBy = CreditorMaintenanceGroupByOption.Currency;
                }
                else if (this.cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(CreditorMaintenanceGroupByOption.Area))
                {
                    myReportingCriteria.GroupBy = CreditorMaintenanceGroupByOption.Area;
                }
            }
        }

        /// <summary>
        /// The sort combo index picks one field from the array below: that column sorts ascending
        /// and the other four are cleared. For example, index 2 sorts by PurchaseAgent; an index
        /// outside 0–4 leaves all five unsorted.
        /// </summary>
        private void SortByOption()
        {
            CreditorMaintenanceSortByOption fSortBy = (CreditorMaintenanceSortByOption)this.cbEditSortBy.SelectedIndex;
            string[] fields = new string[] { "AccNo", "CompanyName", "PurchaseAgent", "AreaCode", "CreditorType" };
            for (int i = 0; i < fields.Length; i++)
            {
                string field = fields[i];
                this.gridView1.Columns[field].SortOrder = i == (int)fSortBy ? (DevExpress.Data.ColumnSortOrder)DevExpress.Data.ColumnSortOrder.Ascending : (DevExpress.Data.ColumnSortOrder)DevExpress.Data.ColumnSortOrder.None;
            }
        }

        private void cbEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria == null)
            {
                return;
            }

            // The criteria is only written when the index actually differs, but the grid sort
            // below is reapplied every time.
            if ((int)myReportingCriteria.SortBy != this.cbEditSortBy.SelectedIndex)
            {
                myReportingCriteria.SortBy = (CreditorMaintenanceSortByOption)this.cbEditSortBy.SelectedIndex;
            }

            // Empty text means no item is selected yet, so there is no valid index to sort by.
            if (this.cbEditSortBy.Text != "")
                SortByOption();
        }

        private void cbEditReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria == null)
            {
                return;
            }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Hides or shows the whole filter and option panel, and swaps the button caption to match
        /// the new state.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            this.panelTop.Visible = !this.panelTop.Visible;
            if (this.panelTop.Visible)
            {
                this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
            }
            else
            {
                this.sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
            }
        }

        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            AdvanceSearch();
        }

        /// <summary>
        /// Uses myLoadAllColumns so a form that has loaded every column once keeps doing so.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            BasicSearch(myLoadAllColumns);

            // Sorting is reapplied after each search because the refill can reset the grid's sort
            // state.
            if (this.cbEditSortBy.Text != "")
                SortByOption();

            ucSearchResult1.CheckAll();
            // The criteria tab is refreshed from the basic criteria's readable text, replacing any
            // text left by an advanced search.
            memoEdit_Criteria.Lines = myReportingCriteria.ReadableTextArray;
            sbtnToggleOptions.Enabled = this.gridControl1.DataSource != null;
            // The readable criteria text goes into the activity log with the login user.
            Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString((Enum)CreditorString.InquiredPrintCreditorListing, new object[]
					{
						this.myUserAuthentication.LoginUserID
					}), this.memoEdit_Criteria.Text);
        }

        /// <summary>
        /// The combo index is cast directly to ActiveOption, so the item order must match the enum
        /// order.
        /// </summary>
        private void cbActiveStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                myReportingCriteria.IsPrintActive = (ActiveOption)this.cbActiveStatus.SelectedIndex;
            }
        }

        private void cbBranchActiveStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                myReportingCriteria.IsPrintBranchActive = (ActiveOption)this.cbBranchActiveStatus.SelectedIndex;
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before child controls: F9 runs the
        /// inquiry, F8 previews, F7 prints and F6 toggles options, each only while its button is
        /// enabled.
        /// </summary>
        private void FormCreditorPrintSearch_KeyDown(object sender, KeyEventArgs e)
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
                    this.sbtnToggleOptions.PerformClick();
                }
            }
        }

        /// <summary>
        /// Saves on close; Dispose saves again, so the file always holds the latest criteria.
        /// </summary>
        private void FormCreditorList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveCriteria();
        }

        private void chkEditShowCriteria_CheckedChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                myReportingCriteria.IsShowCriteria = chkEditShowCriteria.Checked;
            }
        }

        /// <summary>
        /// Joins items with ", " and no trailing separator: [A, B, C] gives "A, B, C"; an empty
        /// list gives "".
        /// </summary>
        public static string ArrayToString(ArrayList list)
        {
            StringBuilder sb = new StringBuilder();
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

        /// <summary>
        /// Applies the current module layout first, then listens for later module changes so the
        /// layout follows them.
        /// </summary>
        private void FormCreditorPrintSearch_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            this.myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
        }

        /// <summary>
        /// Stops silently when the user lacks the preview right; the right check itself receives
        /// the form.
        /// </summary>
        private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("AP_CREDITOR_LISTING_REPORT_PREVIEW", this))
            {
                return;
            }
            string accountIds = this.SelectedDocKeysInString;
            // Quotes are stripped, so the report data source gets bare account numbers joined by
            // ", ".
            accountIds = accountIds.Replace("'", "");
            if (accountIds == "")
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoRecordSelected));
                this.DialogResult = DialogResult.None;
                return;
            }
            CreditorReportCommand command = CreditorReportCommand.Create(myDBSetting);
            // The print and export right names travel with the report, so those actions in the
            // preview are checked separately.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString((Enum)CreditorString.PrintCreditorListing, new object[0]), "AP_CREDITOR_LISTING_REPORT_PRINT", "AP_CREDITOR_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);
            // Data comes from myCommand, while report options come from the fresh command created
            // just above.
            ReportTool.PreviewReport("Creditor Listing", myCommand.GetDocumentListingReportDataSource(accountIds, CreditorReportingCriteria), myDBSetting, e.DefaultReport, false, command.ReportOption, reportInfo);
        }

        /// <summary>
        /// Mirrors the preview path, but checks the print right and sends straight to PrintReport.
        /// </summary>
        private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("AP_CREDITOR_LISTING_REPORT_PRINT", this))
            {
                return;
            }
            string accountIds = this.SelectedDocKeysInString;
            accountIds = accountIds.Replace("'", "");
            if (accountIds == "")
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoRecordSelected));
                this.DialogResult = DialogResult.None;
                return;
            }
            CreditorReportCommand command = CreditorReportCommand.Create(myDBSetting);
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString((Enum)CreditorString.PrintCreditorListing, new object[0]), "AP_CREDITOR_LISTING_REPORT_PRINT", "AP_CREDITOR_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);
            ReportTool.PrintReport("Creditor Listing", myCommand.GetDocumentListingReportDataSource(accountIds, CreditorReportingCriteria), myDBSetting, e.DefaultReport, command.ReportOption, reportInfo);
        }

        /// <summary>
        /// When more than one row is selected, every selected row is ticked; a single selection
        /// changes nothing, and deselecting never unticks.
        /// </summary>
        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            int[] rows = view.GetSelectedRows();
            if (rows == null || rows.Length <= 1)
            {
                return;
            }
            for (int i = 0; i < rows.Length; i++)
            {
                DataRow dataRow = view.GetDataRow(rows[i]);
                if (dataRow != null)
                    dataRow["ToBeUpdate"] = true;
            }
        }

        /// <summary>
        /// Re-runs InitializeSettings so the currency grid column follows the current module state,
        /// then lays out the filter panel. Every coordinate goes through CalcNewX/CalcNewY, so
        /// positions written at 96 DPI scale with the form.
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController controller = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            InitializeSettings();
            // Without multi-currency, the currency row is hidden and the rows below move up by 21
            // units; the filter group shrinks from 185 to 165 and the top panel from 194 to 174.
            if (!controller.MultiCurrency.Enable)
            {
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;
                lblArea.Location = new Point(CalcNewX(4), CalcNewY(73));
                ucAreaSelector1.Location = new Point(CalcNewX(128), CalcNewY(71));
                lblActiveStatus.Location = new Point(CalcNewX(4), CalcNewY(95));
                cbActiveStatus.Location = new Point(CalcNewX(128), CalcNewY(93));
                lblBranchActiveStatus.Location = new Point(CalcNewX(4), CalcNewY(117));
                cbBranchActiveStatus.Location = new Point(CalcNewX(128), CalcNewY(115));
                simpleButtonAdvanceSearch.Location = new Point(CalcNewX(370), CalcNewY(114));
                gbReportOption.Size = new Size(CalcNewX(276), CalcNewY(100));
                gbFilter.Size = new Size(CalcNewX(508), CalcNewY(165));
                panelTop.Size = new Size(CalcNewX(792), CalcNewY(174));
                // The Currency grouping is removed only if present, so repeated calls do not fail
                // or double-remove.
                if (this.cbEditGroupBy.Properties.Items.Contains(Localizer.GetString(CreditorMaintenanceGroupByOption.Currency))) {
                    this.cbEditGroupBy.Properties.Items.BeginUpdate();
                    this.cbEditGroupBy.Properties.Items.Remove(Localizer.GetString(CreditorMaintenanceGroupByOption.Currency));
                    this.cbEditGroupBy.Properties.Items.EndUpdate();
                }
            }
            else
            {
                this.lblCurrency.Visible = true;
                this.ucCurrencySelector1.Visible = true;
                this.lblArea.Location = new Point(CalcNewX(4), CalcNewY(94));
                ucAreaSelector1.Location = new Point(CalcNewX(128), CalcNewY(92));
                lblActiveStatus.Location = new Point(CalcNewX(4), CalcNewY(116));
                cbActiveStatus.Location = new Point(CalcNewX(128), CalcNewY(114));
                lblBranchActiveStatus.Location = new Point(CalcNewX(4), CalcNewY(138));
                cbBranchActiveStatus.Location = new Point(CalcNewX(128), CalcNewY(136));
                simpleButtonAdvanceSearch.Location = new Point(CalcNewX(370), CalcNewY(135));
                gbReportOption.Size = new Size(CalcNewX(276), CalcNewY(100));
                gbFilter.Size = new Size(CalcNewX(508), CalcNewY(185));
                panelTop.Size = new Size(CalcNewX(792), CalcNewY(194));
                // The Currency grouping is inserted back at position 4 only when it is missing,
                // which avoids duplicates across repeated module changes.
                if (!this.cbEditGroupBy.Properties.Items.Contains(Localizer.GetString(CreditorMaintenanceGroupByOption.Currency)))
                {
                    this.cbEditGroupBy.Properties.Items.BeginUpdate();
                    this.cbEditGroupBy.Properties.Items.Insert(4, Localizer.GetString(CreditorMaintenanceGroupByOption.Currency));
                    this.cbEditGroupBy.Properties.Items.EndUpdate();
                }
            }
        }

        /// <summary>
        /// The module listener may fire off the UI thread, so the layout update is posted to the
        /// form's thread with BeginInvoke.
        /// </summary>
        void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }
        private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReportTool.DesignReport("Creditor Listing", myDBSetting);//2011-09-21	
        }

        #endregion Control Event

        #region Methods

        /// <summary>
        /// Shows the design-report menu item only when the user has the TOOLS_RPT_SHOW right;
        /// virtual so subclasses can extend the check.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            bool isAvailable = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignListingStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(isAvailable);
        }
        #endregion

        #region Calculate Control Space

        /// <summary>
        /// Scales a 96-DPI design coordinate by the form's auto-scale width: at a width of 120, x =
        /// 128 becomes 160.
        /// </summary>
        private int CalcNewX(int x)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width * x / 96f));
        }

        /// <summary>
        /// Same scaling vertically: at a height of 120, y = 73 gives 91.25, which rounds to 91.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height * y / 96f));
        }
        #endregion
        
        /// <summary>
        /// Saves criteria and removes the module listener before releasing components, so the
        /// controller no longer holds a delegate to a disposed form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.SaveCriteria();
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
