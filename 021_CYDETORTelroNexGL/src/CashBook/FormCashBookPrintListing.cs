/*
 * Lets a user search cash book vouchers, tick rows in a grid, and preview or print them as a
 * transaction listing, payment vouchers or official receipts. The constructor fills the combo
 * boxes and loads the saved CashBookReportCriteria. It then binds the grid to myDataTable, which
 * every search refills in place; printing, preview and the selection properties read it back
 * through its boolean "ToBeUpdate" tick column. Each option control writes straight into
 * myReportingCriteria from its change handler, and the criteria are saved to a settings file on
 * closing and again on dispose. Access rights decide which report and voucher types are offered,
 * and they are re-applied whenever the rights change. Script hooks receive the form when it loads
 * and the result table after each search.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.XtraUtils;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.Application;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.GL.CashBook
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public partial class FormCashBookPrintListing : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Tracks which mouse button went down on the grid, so GridView_DoubleClick can ignore
        /// double-clicks that were not made with the left button.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Localized captions of the three report types. The handlers decide which report to run by
        /// comparing cbEditReportType.Text against these strings, so ControlReportTypeOptions must
        /// set them before any comparison runs.
        /// </summary>
        private string PAYMENT;
        private string RECEIPT;
        private string LISTING;

        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// The single result table bound to the grid. Searches refill this same instance, so the
        /// grid, the script hooks and the selection properties all see the current rows.
        /// </summary>
        private DataTable myDataTable;
        private CashBookReportCommand myCommand;
        /// <summary>
        /// Created on the first advanced search and then kept, so the advanced search dialog
        /// reopens with the previous conditions.
        /// </summary>
        private AdvancedCashBookCriteria myCriteria;
        /// <summary>
        /// Options and filters for the basic inquiry and for report output. They are loaded from
        /// and saved to "CashBookReportCriteria.setting".
        /// </summary>
        private CashBookReportCriteria myReportingCriteria;

        /// <summary>
        /// Re-entry guard. It is set while a search refills myDataTable, so a BasicSearch started
        /// in the meantime returns at once.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Turns true after the grid raises ReloadAllColumnsEvent and stays true. From then on,
        /// inquiries and advanced searches ask the grid for its full column list.
        /// </summary>
        private bool myLoadAllColumns;
        private string[] myReportTypeOptions;
        private string myTaxTypeDisplayName;

        private int myColCurrencyCodeVisibleIndex;
        private int myColCurrencyRateVisibleIndex;
        private int myColLocalNetTotalVisibleIndex;

        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myCustomizeGridLayout;
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;

        /// <summary>
        /// Returns the bound result table itself, so callers see the grid's current rows and tick
        /// states.
        /// </summary>
        public System.Data.DataTable MasterDataTable
        {
            get { return this.myDataTable; }
        }

        /// <summary>
        /// A quoted, comma-separated DocNo list of the ticked rows, or null after a message when
        /// nothing is ticked.
        /// </summary>
        public string SelectedDocNosInString
        {
            get { return GenerateDocNosToString(); }
        }

        /// <summary>
        /// DocKey values of the ticked rows joined by ", ". For example, keys 12 and 40 give "12,
        /// 40", and no ticked rows give an empty string.
        /// </summary>
        public string SelectedDocKeysInString
        {
            get
            {
                return ArrayToString(new ArrayList(GetDocKeyList("ToBeUpdate", myDataTable)));
            }
        }

        public string SelectedDtlKeysInString
        {
            get { return ""; }
        }

        public FormCashBookPrintListing(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.myDBSetting = dbSetting;
            this.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            // Fills the combo items before LoadCriteria selects indexes in them, and needs
            // myUserAuthentication for the report type rights. myReportingCriteria is still null
            // at this point, so the change handlers this triggers return without writing anything.
            InitComboBox();
            this.InitFormControls();
            // Creates myReportingCriteria. The command, the selector controls and every option
            // handler depend on it, so it has to come before them.
            LoadCriteria();

            // Built with the criteria just loaded, so it must follow LoadCriteria.
            this.myCommand = CashBookReportCommand.Create(dbSetting, myReportingCriteria);
            // Starts with no columns. The tick column is added on the first search, and the
            // command fills in the rest.
            this.myDataTable = new DataTable("Master");
            this.myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "CashBookListing");

            this.cashBookGrid1.Initialize(myDBSetting);
            this.cashBookGrid1.DataSource = myDataTable;

            InitOthers();
            InitUserControls();
            // Overwrites the dates LoadCriteria restored, so the form always opens on the current
            // month up to today. For example, opened on the 20th, the range runs from the 1st to
            // the 20th. The criteria dates are replaced only when Inquiry is pressed.
            this.dateEditFrom.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            this.dateEditTo.DateTime = DateTime.Now.Date;

            // Applies access rights to the design menu, voucher type and report types now. The
            // listener registered below repeats this whenever the rights change.
            RefreshDesignReport();

            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(this.cashBookGrid1.GridView);

            // Double-clicking a result row may open that document; see GridView_DoubleClick for
            // the conditions.
            this.cashBookGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);
            this.myUserAuthentication.AccessRight.AddListener(this.RefreshDesignReport, this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Cash_Book_Entry.htm#gl018");

            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(CashBookString.OpenedPrintCashTransactionListing, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// The report type list depends on access rights. The other three lists are the localized
        /// names of their enums, so each combo's SelectedIndex is cast back to the enum value at
        /// the same position.
        /// </summary>
        private void InitComboBox()
        {
            this.ControlReportTypeOptions();
            cbEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(GroupByOption)));
            this.cbEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SortByOption)));
            this.cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));
            this.cbVoucherType.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(VoucherType)));
        }

        /// <summary>
        /// Rebuilds the report types on offer. The listing needs a listing preview or print right.
        /// The voucher reports need a document preview or print right and then follow the PV/OR
        /// listing rights: PV only adds Payment Voucher, OR only adds Official Receipt, and both or
        /// neither add both. For example, listing and document rights with PV only give [listing,
        /// payment].
        /// </summary>
        private void ControlReportTypeOptions()
        {
            this.PAYMENT = Localizer.GetString(CommonStringId.PaymentVoucher);
            this.RECEIPT = Localizer.GetString(CommonStringId.OfficialReceipt);
            this.LISTING = Localizer.GetString(CommonStringId.CashTransactionListing);

            List<string> reportTypeOptions = new List<string>();
            bool isAllowedToPreviewPrintReport = this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PREVIEW")
                || this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PRINT");
            bool isAllowedToPreviewPrintListing = this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_LISTING_REPORT_PREVIEW")
                || this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_LISTING_REPORT_PRINT");
            bool isReportListingPV = this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_LISTING_REPORT_PV");
            bool isReportListingOR = this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_LISTING_REPORT_OR");

            if (isAllowedToPreviewPrintListing)
                reportTypeOptions.Add(LISTING);

            if (isAllowedToPreviewPrintReport)
            {
                if (isReportListingPV && !isReportListingOR)
                    reportTypeOptions.Add(PAYMENT);
                else if (!isReportListingPV && isReportListingOR)
                    reportTypeOptions.Add(RECEIPT);
                else
                {
                    reportTypeOptions.Add(PAYMENT);
                    reportTypeOptions.Add(RECEIPT);
                }
            }
            this.myReportTypeOptions = reportTypeOptions.ToArray();
            // Cleared before the refill, so repeated calls from RefreshDesignReport do not
            // duplicate entries.
            this.cbEditReportType.Properties.Items.Clear();
            this.cbEditReportType.Properties.Items.AddRange(this.myReportTypeOptions);
            // Picks the first option only when nothing is selected. When no report type is
            // allowed, the box stays empty.
            if (this.myReportTypeOptions.Length > 0 && this.cbEditReportType.SelectedIndex < 0)
                this.cbEditReportType.SelectedIndex = 0;
        }

        /// <summary>
        /// Binds each selector to its filter object inside myReportingCriteria, so it must run
        /// after LoadCriteria.
        /// </summary>
        private void InitUserControls()
        {
            this.ucCurrencySelector1.Initialize(this.myDBSetting, this.myReportingCriteria.CurrencyFilter);
            this.ucCashBookSelector1.Initialize(this.myDBSetting, this.myReportingCriteria.DocumentFilter);
            this.ucPaymentMethodSelector1.Initialize(this.myDBSetting, this.myReportingCriteria.PaymentMethodFilter);
        }

        /// <summary>
        /// Applies the shared "Date" editor setup to both date pickers.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(this.myDBSetting);
            formControlUtil.SetupRepositoryItem(this.dateEditFrom.Properties, "Date");
            formControlUtil.SetupRepositoryItem(this.dateEditTo.Properties, "Date");
        }

        private void InitOthers()
        {
            // Links the search result helper to the grid's "ToBeUpdate" tick column, the same
            // column AddNewColumn creates.
            this.ucSearchResult1.Initialize(this.cashBookGrid1.GridView, "ToBeUpdate");
        }

        private void SaveCriteria()
        {
            PersistenceUtil.SaveCriteriaData(this.myDBSetting, this.myReportingCriteria, "CashBookReportCriteria.setting");
        }

        private void LoadCriteria()
        {
            // A saved criteria object gets the current DBSetting reattached. If nothing loads, a
            // default one is created.
            this.myReportingCriteria = (CashBookReportCriteria)PersistenceUtil.LoadCriteriaData(this.myDBSetting, "CashBookReportCriteria.setting");
            if (this.myReportingCriteria == null)
                this.myReportingCriteria = new CashBookReportCriteria(this.myDBSetting);
            else
                this.myReportingCriteria.DBSetting = this.myDBSetting;

            // Enum values serve directly as combo indexes, matching the order InitComboBox added
            // the enum strings. Each assignment fires its change handler, which writes the same
            // value back into the criteria.
            cbEditGroupBy.SelectedIndex = (int)this.myReportingCriteria.GroupBy;
            cbEditSortBy.SelectedIndex = (int)this.myReportingCriteria.SortBy;
            ucSearchResult1.KeepSearchResult = this.myReportingCriteria.KeepSearchResult;
            this.chkEditShowCriteria.Checked = this.myReportingCriteria.IsShowCriteria;
            this.chkEditShowDept.Checked = this.myReportingCriteria.IsShowDepartment;
            this.chkEditShowProj.Checked = this.myReportingCriteria.IsShowProject;
            this.chkEditShowTransDesc.Checked = this.myReportingCriteria.IsShowTransactionDescription;
            this.chkEditShowControlAccount.Checked = this.myReportingCriteria.ShowControlAccount;
            this.chkEditShowRefNo1.Checked = this.myReportingCriteria.IsShowRefNo1;
            this.chkEditShowRefNo2.Checked = this.myReportingCriteria.IsShowRefNo2;

            this.dateEditFrom.DateTime = this.myReportingCriteria.FromDate;
            this.dateEditTo.DateTime = this.myReportingCriteria.ToDate;
            this.cbVoucherType.SelectedIndex = (int)this.myReportingCriteria.VoucherTypeOption;
            this.cbCancelledOption.SelectedIndex = (int)this.myReportingCriteria.IsPrintCancelled;
        }

        /// <summary>
        /// Adds the boolean tick column that holds each row's ticked state. It defaults to false,
        /// so rows start unticked until CheckAll runs. Callers first check the column is absent,
        /// because DataTable rejects a second column with the same name.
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

        /// <summary>
        /// The grid asked for every column: remember that and run the inquiry again with the full
        /// column list.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            this.myLoadAllColumns = true;
            this.BasicSearch(true);
        }

        /// <summary>
        /// Runs the inquiry with myReportingCriteria. It builds the SQL column list from the grid
        /// (all columns when isSearchAll is true), makes sure the tick column exists, lets the
        /// command refill myDataTable, and rebinds the grid.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {

            if (this.myInSearch)
                return;

            this.myInSearch = true;
            // Grid edits are committed first, and the grid is unbound while the command rewrites
            // the table.
            GridViewUtils.UpdateData(cashBookGrid1.GridView);
            this.cashBookGrid1.DataSource = null;

            try
            {
                this.cashBookGrid1.GridControl.MainView.UpdateCurrentRow();

                // Copies the keep-search-result choice into the criteria so it is saved with them.
                this.myReportingCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
                string sqlColumns = cashBookGrid1.BuildSQLColumns(isSearchAll);
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    AddNewColumn();
                this.myCommand.BasicSearch(sqlColumns, this.myDataTable, "ToBeUpdate");
                this.cashBookGrid1.DataSource = myDataTable;
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                this.myInSearch = false;
            }

            // Runs after the try block, so it also runs after a caught DataAccessException and
            // passes whatever the table holds then.
            FormInquiryEventArgs args = new FormInquiryEventArgs(this, myDataTable);
            this.myScriptObject.RunMethod("OnFormInquiry", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Opens the advanced search dialog on myCriteria. On OK, it queries with those conditions,
        /// shows their readable text on the criteria tab and ticks every result row. Cancel leaves
        /// the table and grid untouched.
        /// </summary>
        private void AdvanceSearch()
        {
            if (this.myCriteria == null)
                this.myCriteria = new AdvancedCashBookCriteria(this.myDBSetting);

            // The keep-search-result choice goes both ways: into the dialog's criteria here, and
            // back to ucSearchResult1 after OK.
            this.myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            using (FormAdvancedSearch frm = new FormAdvancedSearch(this.myCriteria, this.myDBSetting))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                        AddNewColumn();
                    string sqlColumns = cashBookGrid1.BuildSQLColumns(this.myLoadAllColumns);
                    this.memoEdit_Criteria.Lines = myCriteria.BuildReadableTextArray();
                    ucSearchResult1.KeepSearchResult = this.myCriteria.KeepSearchResult;

                    // The previous cursor is restored in finally, even when the search fails.
                    Cursor currentCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        // Set inside the try so the finally block always clears it again.
                        this.myInSearch = true;
                        this.cashBookGrid1.DataSource = null;
                        this.myCommand.AdvanceSearch(this.myCriteria, sqlColumns, this.myDataTable, "ToBeUpdate");
                        this.cashBookGrid1.DataSource = this.myDataTable;
                        this.ucSearchResult1.CheckAll();
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                    finally
                    {
                        this.myInSearch = false;
                        Cursor.Current = currentCursor;
                    }

                    FormInquiryEventArgs args = new FormInquiryEventArgs(this, myDataTable);
                    this.myScriptObject.RunMethod("OnFormInquiry", new Type[] { args.GetType() }, new object[] { args });
                }
            }
        }

        /// <summary>
        /// Joins the DocNo of each ticked row in quotes. For example, ticked rows "CB-1" and "CB-2"
        /// give "'CB-1', 'CB-2'". With no ticked rows, it shows a message, sets DialogResult to
        /// None so the form does not close, and returns null.
        /// </summary>
        private string GenerateDocNosToString()
        {
            GridViewUtils.UpdateData(cashBookGrid1.GridView);

            DataRow[] selectedRows = this.myDataTable.Select("ToBeUpdate = True");
            if (selectedRows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(CashBookStringId.ErrorMessage_RecordsNotSelected));
                this.DialogResult = DialogResult.None;
                return null;
            }
            string result = "";
            foreach (DataRow row in selectedRows)
            {
                if (result.Length > 0)
                    result += ", ";
                result += "'" + row["DocNo"].ToString() + "'";
            }

            return result;
        }

        /// <summary>
        /// Checks that every ticked row's DocType matches the chosen voucher report. Payment needs
        /// "PV", any other non-listing choice needs "OR", and the listing accepts everything. One
        /// mismatch shows a message, focuses the report type box and returns false. No ticked rows
        /// passes.
        /// </summary>
        private bool IsUseCorrectReportType()
        {
            GridViewUtils.UpdateData(cashBookGrid1.GridView);

            // Filtering on the bare boolean column name selects the ticked rows among the current
            // rows.
            DataRow[] selectedRows = this.myDataTable.Select("ToBeUpdate", "", DataViewRowState.CurrentRows);
            string listType = "";

            if (this.cbEditReportType.Text == LISTING)
                return true;
            else if (this.cbEditReportType.Text == PAYMENT)
                listType = "PV";
            else
                listType = "OR";

            bool flag = true;
            if (selectedRows.Length > 0)
                foreach (DataRow selectedRow in selectedRows)
                {
                    if (selectedRow["DocType"].ToString() != listType)
                    {
                        flag = false;
                        break;
                    }
                }

            if (flag == false)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(CashBookStringId.ShowMessage_CannotUsePaymentVoucherReportToPrint));
                this.cbEditReportType.Focus();
            }

            return flag;
        }

        #region Event handler between components

        private void FormSOList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Criteria are persisted here on closing and again in Dispose.
            this.SaveCriteria();
        }

        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            // The date pickers have no change handlers, so this is the only place their values
            // reach the criteria.
            this.myReportingCriteria.FromDate = dateEditFrom.DateTime;
            this.myReportingCriteria.ToDate = dateEditTo.DateTime;

            this.BasicSearch(this.myLoadAllColumns);

            // SortBy index 1 sorts by DocDate ascending and index 0 by DocNo ascending, clearing
            // the other column's sort. This is the same rule as the SortBy handler, reapplied
            // after the rebind.
            if (this.cbEditSortBy.SelectedIndex == 1)
            {
                this.cashBookGrid1.GridView.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                this.cashBookGrid1.GridView.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else if (this.cbEditSortBy.SelectedIndex == 0)
            {
                this.cashBookGrid1.GridView.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                this.cashBookGrid1.GridView.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }

            // Every result row is ticked after an inquiry, and the criteria tab shows the readable
            // criteria text.
            this.ucSearchResult1.CheckAll();
            this.memoEdit_Criteria.Lines = myReportingCriteria.ReadableTextArray;
            // Enabled only when the grid has a data source, so it stays disabled after a failed
            // search that left the grid unbound.
            this.sbtnToggleOptions.Enabled = cashBookGrid1.DataSource != null;
            this.cashBookGrid1.GridControl.Focus();

            // The log text is chosen by list position: 0, 1 and 2 mean listing, payment voucher
            // and receipt. This is the order ControlReportTypeOptions adds them when all three are
            // allowed.
            if (this.cbEditReportType.SelectedIndex == 0)
            {
                Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(CashBookString.InquiredPrintCashTransactionListing, myUserAuthentication.LoginUserID), this.myReportingCriteria.ReadableText);
            }
            else if (this.cbEditReportType.SelectedIndex == 1)
            {
                Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(CashBookString.InquiredPrintPaymentVoucher, myUserAuthentication.LoginUserID), this.myReportingCriteria.ReadableText);
            }
            else if (this.cbEditReportType.SelectedIndex == 2)
            {
                Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(CashBookString.InquiredPrintReceiptVoucher, myUserAuthentication.LoginUserID), this.myReportingCriteria.ReadableText);
            }

        }

        /// <summary>
        /// Each option handler checks for a null criteria because InitComboBox fires them before
        /// LoadCriteria creates it.
        /// </summary>
        private void cbEditGroupBy_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
                myReportingCriteria.GroupBy = (GroupByOption)(cbEditGroupBy.SelectedIndex);
        }

        private void cbEditSortBy_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (this.myReportingCriteria == null)
                return;

            if (myReportingCriteria.SortBy != (SortByOption)cbEditSortBy.SelectedIndex)
                this.myReportingCriteria.SortBy = (SortByOption)(cbEditSortBy.SelectedIndex);


            // Empty text means no sort option is selected, and the grid sort is left alone.
            if (cbEditSortBy.Text != "")
            {
                if (cbEditSortBy.SelectedIndex == 1)
                {
                    this.cashBookGrid1.GridView.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    this.cashBookGrid1.GridView.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else if (cbEditSortBy.SelectedIndex == 0)
                {
                    this.cashBookGrid1.GridView.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    this.cashBookGrid1.GridView.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
            }

        }

        /// <summary>
        /// Sets the criteria report type, the voucher type box, and the report name the print and
        /// preview buttons use. A voucher report locks the voucher type to the matching type. The
        /// listing reopens it at Show All, after which ControlVoucherType may lock it again
        /// according to the PV/OR rights. The form title then shows the chosen type.
        /// </summary>
        private void cbEditReportType_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (this.myReportingCriteria == null)
                return;

            if (this.cbEditReportType.Text == PAYMENT)
            {
                myReportingCriteria.ReportTypeOption = ReportTypePrintingOption.PaymentVoucher;
                this.cbVoucherType.Text = Localizer.GetString(VoucherType.PaymentVoucher);
                this.cbVoucherType.Enabled = false;
                previewButton.ReportType = "Payment Voucher";
                previewButton.SetDBSetting(this.myDBSetting);
                printButton.ReportType = "Payment Voucher";
                printButton.SetDBSetting(this.myDBSetting);
            }
            else if (this.cbEditReportType.Text == RECEIPT)
            {
                myReportingCriteria.ReportTypeOption = ReportTypePrintingOption.OfficialReceipt;
                this.cbVoucherType.Text = Localizer.GetString(VoucherType.OfficialReceipt);
                this.cbVoucherType.Enabled = false;
                previewButton.ReportType = "Official Receipt";
                previewButton.SetDBSetting(this.myDBSetting);
                printButton.ReportType = "Official Receipt";
                printButton.SetDBSetting(this.myDBSetting);
            }
            else
            {
                myReportingCriteria.ReportTypeOption = ReportTypePrintingOption.CashTransactionListing;
                this.cbVoucherType.Text = Localizer.GetString(VoucherType.ShowAll);
                this.cbVoucherType.Enabled = true;
                this.ControlVoucherType();
                previewButton.ReportType = "Cash Transaction Listing";
                previewButton.SetDBSetting(this.myDBSetting);
                printButton.ReportType = "Cash Transaction Listing";
                printButton.SetDBSetting(this.myDBSetting);
            }
            this.Text = Localizer.GetString(CashBookStringId.Code_PrintCashBook, this.cbEditReportType.Text);
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            // Shows or hides the criteria panel, and sets the caption to the action the next click
            // will perform.
            panelCriteria.Visible = !panelCriteria.Visible;
            if (panelCriteria.Visible == true)
                this.sbtnToggleOptions.Text = Localizer.GetString(CashBookStringId.Code_HideOptions);
            else
                this.sbtnToggleOptions.Text = Localizer.GetString(CashBookStringId.Code_ShowOptions);
        }

        private void simpleButtonAdvanceSearch_Click_1(object sender, EventArgs e)
        {
            AdvanceSearch();
        }

        /// <summary>
        /// KeyPreview is on, so these keys work from any control: F9 runs the inquiry, F8 previews,
        /// F7 prints and F6 toggles the options. Each one fires only when its button is enabled.
        /// </summary>
        private void FormSODetailListingPrintSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sbtnInquiry.Enabled == true)
                {
                    this.sbtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (this.previewButton.Enabled == true)
                    this.previewButton.PerformClick();
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (this.printButton.Enabled == true)
                    this.printButton.PerformClick();
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (this.sbtnToggleOptions.Enabled == true)
                    this.sbtnToggleOptions.PerformClick();
            }
        }

        private void chkEditShowCriteria_CheckedChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
                myReportingCriteria.IsShowCriteria = chkEditShowCriteria.Checked;
        }

        private void cbCancelledOption_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
                this.myReportingCriteria.IsPrintCancelled = (CancelledDocumentOption)this.cbCancelledOption.SelectedIndex;
        }

        private void cbVoucherType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
                this.myReportingCriteria.VoucherTypeOption = (VoucherType)this.cbVoucherType.SelectedIndex;
        }

        private void chkEditShowTransDesc_CheckedChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
                myReportingCriteria.IsShowTransactionDescription = chkEditShowTransDesc.Checked;
        }

        private void chkEditShowProj_CheckedChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
                myReportingCriteria.IsShowProject = chkEditShowProj.Checked;
        }

        private void chkEditShowDept_CheckedChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
                myReportingCriteria.IsShowDepartment = chkEditShowDept.Checked;
        }

        /// <summary>
        /// The script hook runs at Load rather than in the constructor, so scripts see fully built
        /// and initialized controls.
        /// </summary>
        private void FormCashBookPrintSearch_Load(object sender, EventArgs e)
        {
            FormInitialize();
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Checks, in order, that something is ticked, that a report type is chosen, and that the
        /// ticked vouchers match that type. It then checks the preview right for that type, passing
        /// the form, before calling the command. Voucher reports receive the button's
        /// DefaultReport; the listing receives the criteria tab text.
        /// </summary>
        private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            long[] selectedKeys = GetDocKeyList("ToBeUpdate", myDataTable);
            if (selectedKeys.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(CashBookStringId.ErrorMessage_RecordsNotSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            // The text is empty only when no report type was offered or selected.
            if (this.cbEditReportType.Text == "")
            {
                AppMessage.ShowMessage(this, Localizer.GetString(CashBookStringId.ShowMessage_SelectReportType));
                this.DialogResult = DialogResult.None;
                this.cbEditReportType.Focus();
                return;
            }

            if (this.cbEditReportType.Text != LISTING && this.IsUseCorrectReportType() == false)
                return;

            if (this.cbEditReportType.Text == LISTING)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_LISTING_REPORT_PREVIEW", this))
                    return;
                myCommand.PreviewCashTransactionListing(selectedKeys, memoEdit_Criteria.Text);
            }
            else if (this.cbEditReportType.Text == PAYMENT)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PREVIEW", this))
                    return;

                myCommand.PreviewPaymentVoucher(selectedKeys, e.DefaultReport, false);
            }
            else if (this.cbEditReportType.Text == RECEIPT)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PREVIEW", this))
                    return;
                myCommand.PreviewOfficialReceipt(selectedKeys, e.DefaultReport, false);
            }

        }

        /// <summary>
        /// Follows the same checks as preview, but with the print rights and its own no-selection
        /// message.
        /// </summary>
        private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            long[] selectedKeys = GetDocKeyList("ToBeUpdate", myDataTable);
            if (selectedKeys.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(CashBookStringId.ErrorMessage_RecordsNotSelected2));
                this.DialogResult = DialogResult.None;
                return;
            }

            if (this.cbEditReportType.Text == "")
            {
                AppMessage.ShowMessage(this, Localizer.GetString(CashBookStringId.ShowMessage_SelectReportType));
                this.DialogResult = DialogResult.None;
                this.cbEditReportType.Focus();
                return;
            }

            if (this.cbEditReportType.Text != LISTING && this.IsUseCorrectReportType() == false)
                return;

            if (this.cbEditReportType.Text == LISTING)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_LISTING_REPORT_PRINT", this))
                    return;
                myCommand.PrintCashTransactionListing(selectedKeys, memoEdit_Criteria.Text);
            }
            else if (this.cbEditReportType.Text == PAYMENT)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PRINT", this))
                    return;
                myCommand.PrintPaymentVoucher(selectedKeys, e.DefaultReport);
            }
            else if (this.cbEditReportType.Text == RECEIPT)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PRINT", this))
                    return;
                myCommand.PrintOfficialReceipt(selectedKeys, e.DefaultReport);
            }

        }

        private void chkEditShowControlAccount_CheckedChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
                myReportingCriteria.ShowControlAccount = this.chkEditShowControlAccount.Checked;
        }

        /// <summary>
        /// Opens the report designer for the named report. These menu items are visible only with
        /// the TOOLS_RPT_SHOW right.
        /// </summary>
        private void barBtnDesignReceiptVoucherReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Official Receipt", myDBSetting);
        }

        private void barBtnDesignPaymentVoucherReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Payment Voucher", myDBSetting);
        }

        private void barBtnDesignListingStyleReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Cash Transaction Listing", myDBSetting);
        }

        private void chkEditShowRefNo1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
                myReportingCriteria.IsShowRefNo1 = this.chkEditShowRefNo1.Checked;
        }

        private void chkEditShowRefNo2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
                myReportingCriteria.IsShowRefNo2 = this.chkEditShowRefNo2.Checked;
        }

        #endregion

        /// <summary>
        /// Group panel drawing is delegated to the shared GL helper.
        /// </summary>
        private void cashBookGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGLGroupPanelString(sender, e, myDBSetting, true);
        }

        /// <summary>
        /// Opens the row's document only for a left-button double-click inside a row, and only with
        /// the SYS_BHV_DRILLDOWN right.
        /// </summary>
        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;
            if (GridViewUtils.GetGridHitInfo(sender as GridView).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                GoToDocument();
        }

        /// <summary>
        /// Opens the focused row's document by its DocType and DocKey. When no data row is focused,
        /// nothing happens.
        /// </summary>
        private void GoToDocument()
        {
            ColumnView view = (ColumnView)cashBookGrid1.GridControl.FocusedView;
            DataRow row = view.GetDataRow(view.FocusedRowHandle);
            if (row != null)
            {
                string docType = row["DocType"].ToString();
                long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                DocumentDispatcher.Open(this.myDBSetting, docType, docKey);
            }
        }

        /// <summary>
        /// Collects DocKey from the rows whose tick column is true. For example, ticks true, false,
        /// true with keys 5, 8, 9 give {5, 9}. When nothing is ticked, the result is an empty
        /// array, never null.
        /// </summary>
        private static long[] GetDocKeyList(string columnName, DataTable resultDataTable)
        {
            ArrayList list = new ArrayList();
            long[] result = new long[0];

            foreach (DataRow row in resultDataTable.Rows)
            {
                if (CYDETOR.Data.Convert.ToBoolean(row[columnName]))
                    list.Add(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
            }
            if (list.Count > 0)
            {
                result = new long[list.Count];
                list.CopyTo(result);
            }

            return result;
        }

        /// <summary>
        /// Joins the items with ", " and no trailing separator. For example, [5, 9] gives "5, 9",
        /// and an empty list gives "".
        /// </summary>
        private static string ArrayToString(ArrayList list)
        {
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                s.Append(list[i]);
                if (i != list.Count - 1)
                    s.Append(", ");
            }
            return s.ToString();
        }

        /// <summary>
        /// Called at construction and by the access right listener. It sets the design menu
        /// visibility from TOOLS_RPT_SHOW, then the voucher type, then the report type options.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            bool isAccessible = this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignReceiptVoucherReport.Visibility = isAccessible.ToBarItemVisibility();
            this.barBtnDesignPaymentVoucherReport.Visibility = isAccessible.ToBarItemVisibility();
            this.barBtnDesignListingStyleReport.Visibility = isAccessible.ToBarItemVisibility();
            this.ControlVoucherType();
            this.ControlReportTypeOptions();
        }

        /// <summary>
        /// PV right only selects index 1 and locks the box, OR only selects index 2 and locks it,
        /// and both select index 0 and lock it. With neither right, the user chooses. Each
        /// SelectedIndex change fires cbVoucherType_SelectedIndexChanged, which stores the value
        /// once the criteria exist.
        /// </summary>
        private void ControlVoucherType()
        {
            bool isReportListingPV = this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_LISTING_REPORT_PV");
            bool isReportListingOR = this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_LISTING_REPORT_OR");
            if (isReportListingPV && !isReportListingOR)
            {
                this.cbVoucherType.SelectedIndex = 1;
                this.cbVoucherType.Enabled = false;
            }
            else if (!isReportListingPV && isReportListingOR)
            {
                this.cbVoucherType.SelectedIndex = 2;
                this.cbVoucherType.Enabled = false;
            }
            else if (isReportListingPV && isReportListingOR)
            {
                this.cbVoucherType.SelectedIndex = 0;
                this.cbVoucherType.Enabled = false;
            }
            else
                this.cbVoucherType.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Saves the criteria a second time, after the save on closing, before releasing the
            // components.
            this.SaveCriteria();
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Event

        /// <summary>
        /// Gives script hooks the form, its main panels, tab control, grid control and DBSetting.
        /// Each property reads the live control from the form, so scripts can change the layout or
        /// the data.
        /// </summary>
        public class FormEventArgs
        {
            private FormCashBookPrintListing myForm;

            public FormEventArgs(FormCashBookPrintListing form)
            {
                this.myForm = form;
            }

            public FormCashBookPrintListing Form
            {
                get { return this.myForm; }
            }

            public DevExpress.XtraEditors.PanelControl PanelCriteria
            {
                get { return this.myForm.panelCriteria; }
            }

            public DevExpress.XtraEditors.PanelControl PanelButtons
            {
                get { return this.myForm.panelButtons; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return this.myForm.tabControl1; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return this.myForm.cashBookGrid1.GridControl; }
            }

            public DBSetting DBSetting
            {
                get { return this.myForm.myDBSetting; }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormCashBookPrintListing form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// ResultTable is the same DataTable the grid is bound to, so script changes to it show up
        /// in the grid.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            private DataTable myResultTable;

            public FormInquiryEventArgs(FormCashBookPrintListing form, DataTable resultTable)
                : base(form)
            {
                this.myResultTable = resultTable;
            }

            public DataTable ResultTable
            {
                get { return this.myResultTable; }
            }
        }

        #endregion
    }
}
